/*
 * Model type for the device list that adds nothing to M_Base.
 */
using IXNEREN.Projects;
using IXNEREN.Share;

namespace IXNEREN.Simuland4
{
    public class M_DeviceList : M_Base
    {
        #region Constructor
        public M_DeviceList()
        {
        }
        #endregion
    }
}
