/*
 * Adds no members to Cfg_Port; the class only declares the ICfg_PortPwr interface.
 */
using ShareIxneren;

using system = System;
using sharemetel = ShareIxneren;

using ShareIxneren.Devices;

namespace IXNEREN.Projects
    {
    public class Cfg_PortPwrSingle : Cfg_Port, ICfg_PortPwr
        {
        public Cfg_PortPwrSingle()
            {
            }
        }
    }
