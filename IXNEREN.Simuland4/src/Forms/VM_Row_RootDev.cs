using IXNEREN.Projects;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// One device of the project that a new MIOS device can be connected to.
    /// </summary>
    public class VM_Row_RootDev : VM_Base
    {
        private Cfg_Device _Dev;
        public Cfg_Device Dev
        {
            get { return _Dev; }
            set
            {
                _Dev = value;
                DoPropertyChanged("Dev");
            }
        }
    }
}
