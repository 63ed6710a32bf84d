using previous = IXNEREN.Mios1Platform;
using compensation = IXNEREN.Compensation;
using ShareIxneren;
using DevicesIxneren;

using system = System;
using sharemetel = ShareIxneren;

using ShareIxneren.Devices;
using ShareIxneren.Devices.Modifications;
using ShareIxneren.Devices.Modifications.Properties;

namespace IXNEREN.Projects
    {
    /// <summary>
    /// Relay output port, typed by ICfg_PortOut. It adds nothing beyond the base port.
    /// </summary>
    public class Cfg_PortOutRele : Cfg_Port, ICfg_PortOut
        {
        public Cfg_PortOutRele()
            {
            }
        }
    }
