/*
 * Dialog for choosing a neighbouring device and a port. While it is open, the shared device tree
 * is switched to filter mios entries, and closing switches it back. The user can add a device
 * through a separate window, after which the new device is selected in the tree. OK copies the
 * chosen device and port into the VM resource for the caller to read.
 */
using Syncfusion.Windows.Shared;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace TopologyGraphic.Controls
{
    /// <summary>
    /// Interaction logic for NewNeighbor.xaml
    /// </summary>
    internal partial class NewNeighbor : ChromelessWindow
    {
        #region constructors
        internal NewNeighbor()
        {
            InitializeComponent();
            treeViewAdv.SelectedItemChanged += treeViewAdv_SelectedItemChanged;
            // This sets state on the shared model, so every view of that tree stays filtered until
            // the Closing handler resets it.
            Global.Model.Instance.OtherTabControl_Model.All.TreeViewCollection.FilterMios = true;
            Closing += NewNeighbor_Closing;
        }

        #endregion

        /// <summary>
        /// The dialog's view model, the resource keyed "VM" in the XAML.
        /// </summary>
        internal VM_NewNeighbor VM => (VM_NewNeighbor)Resources["VM"];
#region events
        private void NewNeighbor_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs on every close, cancel included, so the filter does not stay on after the
            // dialog.
            Global.Model.Instance.OtherTabControl_Model.All.TreeViewCollection.FilterMios = false;
        }
        #endregion
        #region events
        void treeViewAdv_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Clears the port choice so a port picked for the previous device is not carried over.
            comboBox.SelectedIndex = -1;
        }
        void Button_Click(object sender, RoutedEventArgs e)
        {
            //Save old devices
            ShareIxneren.Interfaces.IDevice[] oldDevice = Global.Model.Instance.Devices.ToArray();
            //Add the new device
            var w = Properties.Settings.Default.GetWndAddDeviceCallback();
            w.Owner = Owner;
            w.ShowDialog();
            //Get the new device
            try
            {
                // Devices missing from the snapshot taken before the add window; Except also drops
                // duplicates. If several were added, the last one is selected.
                var added = Global.Model.Instance.Devices.Except(oldDevice);
                if (added != null && added.Count() > 0)
                {
                    var device = added.Last();
                    // Single throws when no tree item, or more than one, holds the device. The
                    // catch below then leaves the selection as it was.
                    this.treeViewAdv.SelectedTreeItem = VM.AllDevices.Where(x => (x.Value != null && x.Value.Equals(device))).Single();
                }
            }
            catch (System.Exception )
            {

            }
       }
        void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // Only a tree item of the device type with a non-null Value is accepted. Otherwise VM
            // keeps its earlier values, which on a new dialog are a null device and an empty port.
            if (this.treeViewAdv.SelectedValue != null && this.treeViewAdv.SelectedValue is OtherTreeViewItemModel<ShareIxneren.Interfaces.IDevice> && (this.treeViewAdv.SelectedValue as OtherTreeViewItemModel<ShareIxneren.Interfaces.IDevice>).Value != null)
            {
                VM.SelectedDevice = (this.treeViewAdv.SelectedValue as OtherTreeViewItemModel<ShareIxneren.Interfaces.IDevice>).Value;
                // An empty string stands for no port selected.
                VM.SelectedPort = (string)(this.comboBox.SelectedValue != null ? this.comboBox.SelectedValue : "");
            }
            // Set even when nothing valid was chosen, so callers check VM.SelectedDevice.
            this.DialogResult = true;
        }
        #endregion
    }
}
