/*
 * Adds nothing to Cfg_Base beyond calling its parameterless constructor.
 */
using IXNEREN.Share;

namespace IXNEREN.Projects
{
    public class Con_DevPool : Cfg_Base
    {
        public Con_DevPool() : base()
        {
            
        }
    }
}
