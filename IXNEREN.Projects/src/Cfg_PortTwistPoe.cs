/*
 * Adds no members to Cfg_Port; it only declares the ICfg_PortPx and ICfg_PortEth interfaces,
 * nothing else.
 */
using ShareIxneren;

using system = System;
using sharemetel = ShareIxneren;

using ShareIxneren.Devices;

namespace IXNEREN.Projects
    {
    public class Cfg_PortTwistPoe : Cfg_Port, ICfg_PortPx, ICfg_PortEth
        {
        public Cfg_PortTwistPoe()
            {
            }
        }
    }
