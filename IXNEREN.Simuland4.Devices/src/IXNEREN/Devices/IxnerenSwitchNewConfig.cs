/*
 * Switch configuration set whose InitConfig adds only an IP status item. After construction it
 * checks the product's model data for any port with one of two PoE kinds and, if one is found,
 * marks the IP status as supporting the PoE version string. The model and the PoE flag are both
 * loaded on first read and cached.
 */
#region using
using IXNEREN.Simuland4.Devices;
using ShareIxneren.Interfaces;
using System;
using System.Linq;
#endregion

namespace IXNEREN.Devices
{
  public class IxnerenSwitchNewConfig : IxnerenNewConfig
  {
    #region Ctor
    public IxnerenSwitchNewConfig(IDeviceIxneren deviceIxneren)
            : base(deviceIxneren)
    {
      // Runs after the base constructor's InitConfig has added the IpStatus, so First() inside
      // finds it.
      EnableHwSpecifStatus(); 
    }

  
    #endregion

   
        protected override void InitConfig(IDevice device)
    {
      Status.Add(new IpStatus());
    }

  

        #region Private Prop

        private bool? _hasuSemiPoE;

        protected void EnableHwSpecifStatus()
        {
            if (HasuSemiPoE)
            {
                Status.OfType<IpStatus>().First().System.IsPoeVersionStringSupported = true;
            }
        }


        #endregion
    public bool HasuSemiPoE
        {
            get
            {
                if (!_hasuSemiPoE.HasValue)
                {
                    try
                    {
                        // Cached only after a successful check. When no debugger is attached and
                        // ModelDevice is null, the exception is caught and false is returned
                        // without caching, so the next read tries again.
                        _hasuSemiPoE =
                            ModelDevice.Ports.Any(
                                x => x.Poe == X_PoE.FuS_HiPoE || x.Poe == X_PoE.FuS_PoE);
                    }
                    catch (Exception ex)
                    {
                        if (System.Diagnostics.Debugger.IsAttached)
                            throw ex;

                        return false;
                    }

                }

                return _hasuSemiPoE.Value;
            }
        }
        private X_DeviceIxneren _modelDevice;
        /// <summary>
        /// Loaded from the model resources for ProductIxneren; stays null if loading fails, and a
        /// later read retries.
        /// </summary>
        public X_DeviceIxneren ModelDevice
        {
            get
            {
                if (_modelDevice == null)
                {
                    try
                    {
                        _modelDevice = Resources.ModelDevice.GetModel(ProductIxneren, 0);

                    }
                    catch (Exception ex)
                    {
                        if (System.Diagnostics.Debugger.IsAttached)
                            throw ex;
                    }
                }

                return _modelDevice;
            }
        }
    }
}
