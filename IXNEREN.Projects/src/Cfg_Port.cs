using ShareIxneren;

using system = System;
using sharemetel = ShareIxneren;

using ShareIxneren.Devices;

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
