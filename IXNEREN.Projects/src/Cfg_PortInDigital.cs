/*
 * Adds no members to Cfg_Port; the class only declares the ICfg_PortIn interface.
 */
using ShareIxneren;

using system = System;
using sharemetel = ShareIxneren;

using ShareIxneren.Devices;

namespace IXNEREN.Projects
    {
    public class Cfg_PortInDigital : Cfg_Port, ICfg_PortIn
        {
        public Cfg_PortInDigital()
            {
            }
        }
    }
