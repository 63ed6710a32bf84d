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
    /// Base for all configured ports. PortName holds the name that PortIxnerenComparer sorts.
    /// </summary>
    public class Cfg_Port : Cfg_Base, ICfg_Port
        {
        public Cfg_Port()
            {
            }

        public string PortName { get; set; }
        }
    }
