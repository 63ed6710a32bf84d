/*
 * Form view model holding the device Dev, a list of Cfg_DeviceMiosFound entries and a flag that
 * enables refreshing; every property raises a change notification when set.
 */
using System.Collections.ObjectModel;
using IXNEREN.Projects;
using IXNEREN.Share;

namespace IXNEREN.Controls
{
    public class VM_ConfigMiosList : VM_BaseForm
    {
        public VM_ConfigMiosList()
        {
            // These notifications go out before Register can attach its handler, so they cause no
            // command re-query.
            IsClosed = false;
            IsRefreshEnabled = true;
            // Starts with an empty list so the view binds to a collection, not null; replacing the
            // list later raises Devices.
            Devices = new ObservableCollection<Cfg_DeviceMiosFound>();
        }

        public Cfg_Device Dev
        {
            get { return _Dev; }
            set
            {
                _Dev = value;
                DoPropertyChanged("Dev");
            }
        }
        private Cfg_Device _Dev;

        public bool IsRefreshEnabled
        {
            get { return _IsRefreshEnabled; }
            set
            {
                _IsRefreshEnabled = value;
                DoPropertyChanged("IsRefreshEnabled");
            }
        }
        private bool _IsRefreshEnabled;

        public ObservableCollection<Cfg_DeviceMiosFound> Devices
        {
            get { return _Devices; }
            set
            {
                _Devices = value;
                DoPropertyChanged("Devices");
            }
        }
        private ObservableCollection<Cfg_DeviceMiosFound> _Devices;
    }
}
