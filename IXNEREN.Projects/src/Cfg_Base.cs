/*
 * Gives each configuration object an integer identifier from a shared generator at construction.
 * It also lets derived classes reconcile a device configuration's connection protocol with the
 * protocol a live connection reported.
 */
using IXNEREN.Share;
using System.Windows.Threading;
using IXNEREN.Simuland4.Devices;
using ShareIxneren;
using IXNEREN.Translates;

namespace IXNEREN.Projects
{
    public class Cfg_Base : C_NotifyPropertyChanged, ShareIxneren.Interfaces.IId
    {
        /// <summary>
        /// Initialised from the shared generator at construction; the setter overwrites it with no
        /// change notification.
        /// </summary>
        int _Id = C_ShareGlobal.GenId();

        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }

        /// <summary>
        /// Returns true when ProtocolConn had to change to match the protocol the connection
        /// detected, false when it already matched.
        /// </summary>
        protected bool CheckAndRepairSnmpVersion(DeviceIxneren device, Cfg_DeviceIxneren device_to_repair)
        {
            E_Protocol protoDetected = Converters.SnmpConvertor.Convert(device.Con.ProtocolDetected);
            if (protoDetected != device_to_repair.ProtocolConn)
            {
                // If the detected protocol matches the configured base Protocol, ProtocolConn is
                // cleared to NULL instead of holding a copy; any other detected value is stored in
                // ProtocolConn.
                if (device_to_repair.Protocol.Equals(Converters.SnmpConvertor.Convert(device.Con.ProtocolDetected)))
                {
                    device_to_repair.ProtocolConn = E_Protocol.NULL;
                }
                else
                {
                    device_to_repair.ProtocolConn = Converters.SnmpConvertor.Convert(device.Con.ProtocolDetected);
                }

                return true;
            }

            return false;
        }
    }
}
