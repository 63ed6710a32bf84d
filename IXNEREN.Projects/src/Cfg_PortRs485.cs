/*
 * Adds no members to Cfg_Port; it only declares ICfg_PortBus.
 */
namespace IXNEREN.Projects
    {
    public class Cfg_PortRs485 : Cfg_Port, ICfg_PortBus
        {
        public Cfg_PortRs485()
            {
            }
        }
    }
