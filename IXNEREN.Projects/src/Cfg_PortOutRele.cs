/*
 * Adds no members to Cfg_Port; the class only declares the ICfg_PortOut interface.
 */
using ShareIxneren;

using system = System;
using sharemetel = ShareIxneren;

using ShareIxneren.Devices;

namespace IXNEREN.Projects
    {
    public class Cfg_PortOutRele : Cfg_Port, ICfg_PortOut
        {
        public Cfg_PortOutRele()
            {
            }
        }
    }
