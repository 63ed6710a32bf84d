/*
 * Adds no members to Cfg_Port; the class only declares the ICfg_PortPx interface.
 */
using ShareIxneren;

using system = System;
using sharemetel = ShareIxneren;

using ShareIxneren.Devices;

namespace IXNEREN.Projects
    {
    public class Cfg_PortPoeOnly : Cfg_Port, ICfg_PortPx
        {
        public Cfg_PortPoeOnly()
            {
            }
        }
    }
