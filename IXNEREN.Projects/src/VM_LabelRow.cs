/*
 * View model for one label row, pairing a device with a C_Label. Label starts as a new instance,
 * so it is not null until a caller replaces it, and each setter announces its change.
 */
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Projects
{
    public class VM_LabelRow : VM_Base
    {
        public VM_LabelRow() { }
        #region Dev
        Cfg_Device _Dev;
        public Cfg_Device Dev
        {
            get
            {
                return _Dev;
            }
            set
            {
                _Dev = value;
                DoPropertyChanged("Dev");
            }
        }
        #endregion Dev

        #region Label
        C_Label _Label = new C_Label();
        public C_Label Label
        {
            get
            {
                return _Label;
            }
            set
            {
                _Label = value;
                DoPropertyChanged("Label");
            }
        }
        #endregion Label
    }
}
