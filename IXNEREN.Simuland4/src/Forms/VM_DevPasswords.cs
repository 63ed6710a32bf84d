/*
 * Holds the state of a device-password form: an observable list of per-device rows, the selected
 * row and four flags a view can bind to. Each setter stores its value and then raises a change
 * notification under the property's own name, even when the new value equals the old one, so bound
 * controls refresh on every assignment.
 */
using IXNEREN.Controls;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;
using System.Collections.ObjectModel;
using System.Windows.Controls;


namespace IXNEREN.Simuland4.Forms
{
    public class VM_DevPasswords: VM_BaseForm
    {
        public VM_DevPasswords()
        {
            // Replaces the collection made by the field initializer with a fresh empty one, which
            // also raises a Devices change notification during construction.
            Devices = new ObservableCollection<VM_DevPasswords_Row>();
        }
        private bool _IsEnabled;
        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set
            {
                _IsEnabled = value;
                DoPropertyChanged("IsEnabled");
            }
        }
        /// <summary>
        /// Replacing the whole collection through the setter tells bindings about the new instance;
        /// additions and removals inside it are reported by the collection itself.
        /// </summary>
        private ObservableCollection<VM_DevPasswords_Row> _Devices = new ObservableCollection<VM_DevPasswords_Row>();
        public ObservableCollection<VM_DevPasswords_Row> Devices
        {
            get { return _Devices; }
            set
            {
                _Devices = value;
                DoPropertyChanged("Devices");
            }
        }

        private VM_DevPasswords_Row _SelectedDevice;
        public VM_DevPasswords_Row SelectedDevice
        {
            get { return _SelectedDevice; }
            set
            {
                _SelectedDevice = value;
                DoPropertyChanged("SelectedDevice");
            }
        }
        private bool _IsEditEnabled;
        public bool IsEditEnabled
        {
            get { return _IsEditEnabled; }
            set
            {
                _IsEditEnabled = value;
                DoPropertyChanged("IsEditEnabled");
            }
        }
        private bool _isDeviceSelected;
        public bool IsDeviceSelected
        {
            get { return _isDeviceSelected; }
            set
            {
                _isDeviceSelected = value;
                DoPropertyChanged("IsDeviceSelected");
            }
        }
        private bool _canChangePassword;
        public bool CanChangePassword
        {
            get { return _canChangePassword; }
            set
            {
                _canChangePassword = value;
                DoPropertyChanged("CanChangePassword");
            }
        }


    }
}
