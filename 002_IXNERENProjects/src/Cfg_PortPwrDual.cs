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
    /// Dual power port, typed by ICfg_PortPwr. It adds nothing beyond the base port.
    /// </summary>
    public class Cfg_PortPwrDual : Cfg_Port, ICfg_PortPwr
        {
        public Cfg_PortPwrDual()
            {
            }
        }
    }
