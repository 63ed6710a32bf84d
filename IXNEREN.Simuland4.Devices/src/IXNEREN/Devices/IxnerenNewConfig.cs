/*
 * Base configuration set that resolves the device's ProductIxneren at construction and builds a
 * firmware version string from the basic config item. Its own InitConfig throws
 * NotImplementedException, and the base constructor calls InitConfig. Creating this class directly
 * therefore fails, and only subclasses that override InitConfig can be constructed. Those
 * overrides are where the protected fields such as _basicConfigItem get assigned.
 */
using System;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Windows.Controls;
using System.Windows.Threading;
using DeviceGenerator;
using IXNEREN.Devices.Convertors;
using IXNEREN.Devices.Resources;
using IXNEREN.Simuland4.Devices;
using ShareIxneren;
using ShareIxneren.Interfaces;

namespace IXNEREN.Devices
{
    public class IxnerenNewConfig : NewConfigurationSet, IBasicConfig
    {

        #region Fields

        protected BasicConfigItem _basicConfigItem;
        protected IpConfigItem _ipConfigItem;
        protected HwAssemblyStatus _hwAssemblyStatus;
        protected InputsTable _inputsTable; 

        #endregion

        #region Ctor
        public IxnerenNewConfig(IDeviceIxneren device) : base(device)
        {
            // Runs after the base constructor has already called InitConfig, so ProductIxneren
            // still holds its default while InitConfig runs.
            InitProductIxneren();
        } 
        #endregion

        #region Prop
        public ProductIxneren ProductIxneren { get; private set; } 
        #endregion
        #region Private







        /// <summary>
        /// A failed product lookup leaves ProductIxneren at its default; it only rethrows when a
        /// debugger is attached.
        /// </summary>
        private void InitProductIxneren()
    {
      try
      {
        ProductIxneren = (Device as IDeviceIxneren).ProductBaseString.GetValueFromEnum<ProductIxneren>();
      }
      catch (Exception ex)
      {
        if (Debugger.IsAttached)
          throw ex;
      }
    }
    #endregion

    protected override void InitConfig(IDevice device)
    {
      throw new NotImplementedException("File: " + new StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber());
    }

        string IBasicConfig.Firmware
        {
            get
            {
                try
                {
                    // Joins the non-null major, main and build parts with dots, using done to
                    // decide whether a dot is needed, and skips a major of 0. For example, major
                    // 0, main 3, build 12 gives "3.12", while major 2 gives "2.3.12". A major that
                    // is not an int is kept, because "as int?" yields null, which is not equal to
                    // 0. If _basicConfigItem was never assigned, the exception is caught and "-"
                    // is returned.
                    string str = "";
                    bool done = false;
                    if (_basicConfigItem.FirmwareMajorVersion.Value != null && (_basicConfigItem.FirmwareMajorVersion.Value as int?) != 0)
                    {
                        str += _basicConfigItem.FirmwareMajorVersion.Value?.ToString();
                        done = true;
                    }
                    if (_basicConfigItem.FirmwareMainVersion.Value != null)
                    {
                        str += (done ? "." : "") + _basicConfigItem.FirmwareMainVersion.Value?.ToString();
                        done = true;
                    }
                    if (_basicConfigItem.FirmwareBuildVersion.Value != null)
                    {
                        str += (done ? "." : "") + _basicConfigItem.FirmwareBuildVersion.Value?.ToString();
                        done = true;
                    }

                    return str;
                }
                catch (Exception )
                {
                    return "-";
                }
            }

        }
  }

}
