/*
 * View model for the new-neighbour dialog. AllDevices follows the shared model's device tree
 * through a binding. SelectedDevice and SelectedPort are plain fields that the dialog's OK handler
 * fills and the caller reads afterwards. The label properties return translated texts for the
 * buttons and title.
 */
using System.Windows;
using System.Windows.Data;

namespace TopologyGraphic.Controls
{
    class VM_NewNeighbor:DependencyObject
    {
        #region constructors
        public VM_NewNeighbor()
        {
            //get all devices
            Binding binding = new Binding();
            // One-way binding to the shared model's TreeViewCollection, so AllDevices follows any
            // replacement of that collection.
            binding.Path = new PropertyPath("TreeViewCollection");
            binding.Source = Global.Model.Instance.OtherTabControl_Model.All;
            BindingOperations.SetBinding(this, VM_NewNeighbor.AllDevicesProperty, binding);
        }

        private void o_Filter(object sender, FilterEventArgs e)
        {
            OtherTreeViewItemModel<ShareIxneren.Interfaces.IDevice> item = e.Item as OtherTreeViewItemModel<ShareIxneren.Interfaces.IDevice>;
            // Rejects items whose Tag equals "mios" and accepts all others.
            e.Accepted = !item.Tag.Equals("mios");
        }

        #endregion
        #region properties
        #region AllDevices
        /// <summary>
        /// Registered without metadata, so its value is null until the binding supplies the
        /// collection.
        /// </summary>
        public static readonly DependencyProperty AllDevicesProperty =
             DependencyProperty.Register("AllDevices", typeof(TreeObservableCollection<ShareIxneren.Interfaces.IDevice>), typeof(VM_NewNeighbor));
       public TreeObservableCollection<ShareIxneren.Interfaces.IDevice> AllDevices
        {
            get
            {
                return (TreeObservableCollection<ShareIxneren.Interfaces.IDevice>)GetValue(AllDevicesProperty);
            }
            set
            {
                SetValue(AllDevicesProperty, value);
            }
        }
        #endregion
        #region selected Device
        /// <summary>
        /// Raises no change notification, so bindings do not see updates; the value is meant to be
        /// read after the dialog closes.
        /// </summary>
        private ShareIxneren.Interfaces.IDevice _selectedDevice;
        public ShareIxneren.Interfaces.IDevice SelectedDevice
        {
            get => _selectedDevice;
            set => _selectedDevice = value; 
        }
        #endregion
        #region SelectedPort
        /// <summary>
        /// An empty string, not null, when no port has been chosen.
        /// </summary>
        private string _selectedPort = "";
        public string SelectedPort
        {
            get => _selectedPort;
            set => _selectedPort = value;
        }
        #endregion
        #endregion
        #region labels
        public string Ok
        {
            // Read from the translation table on every access.
            get => IXNEREN.Translates.TM_Text.Ok;
        }
        public string Cancel
        {
            get => IXNEREN.Translates.TM_Text.Cancel;
        }
        public string Label_NewDevice
        {
            get=> IXNEREN.Translates.TM_Text.NewDevice;
        }

#endregion
    }
}
