/*
 * Behaves exactly as Cfg_PortBoolQuick, adding no members of its own.
 */
namespace IXNEREN.Projects
{
    public class Cfg_MacbWatchdogQuick : Cfg_PortBoolQuick
    {
        public Cfg_MacbWatchdogQuick()
            : base()
        {
        }
    }
}
