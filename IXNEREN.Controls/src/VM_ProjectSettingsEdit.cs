using IXNEREN.Projects;

namespace IXNEREN.Controls
{
    /// <summary>
    /// View model of the project settings dialog: the device labels to show. IsClosed (from
    /// VM_BaseForm) tells that the dialog was confirmed.
    /// </summary>
    public class VM_ProjectSettingsEdit : VM_BaseForm
    {
        private Cfg_UserViewDevice _UserViewDevice = new Cfg_UserViewDevice();

        public Cfg_UserViewDevice UserViewDevice
        {
            get { return _UserViewDevice; }
            set { _UserViewDevice = value; DoPropertyChanged("UserViewDevice"); }
        }
    }
}
