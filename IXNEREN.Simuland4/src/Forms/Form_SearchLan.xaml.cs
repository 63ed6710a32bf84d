/*
 * Window for finding devices on the LAN, driven by a VM_SearchLan taken from its DataContext. When
 * the DataContext is set, the window registers itself with the view model, hands over the grid's
 * selected-items collection and listens for the end of a search. After a search, devices not yet
 * in the project or needing an update are preselected. Search, OK and Cancel are routed commands
 * whose availability and actions come from the view model, and a manual search dialog adds devices
 * to the same list.
 */
using Syncfusion.UI.Xaml.Grid;
using System.Collections.Specialized;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Input;

namespace IXNEREN.Simuland4.Forms {
    /// <summary>
    /// Interakční logika pro Form_SearchLan.xaml
    /// </summary>
    public partial class Form_SearchLan : Syncfusion.Windows.Shared.ChromelessWindow {
        public VM_SearchLan VM => (VM_SearchLan)this.DataContext;

        public Form_SearchLan() {
            this.InitializeComponent();

            CommandManager.AddCanExecuteHandler(this, cmd_CanExe);
            CommandManager.AddExecutedHandler(this, cmd_Exe);

            this.DataContextChanged += Form_SearchLan_DataContextChanged;
        }

        /// <summary>
        /// VM here is already the new DataContext, cast to VM_SearchLan.
        /// </summary>
        private void Form_SearchLan_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {
            VM.Register(this);
            VM.SelectedDevices = this.x_DataGrid.SelectedItems;
            VM.SearchFinishedEvent += VM_SearchFinishedEvent;
        }

        /// <summary>
        /// Set by a mouse-down on a combo box inside the grid and cleared by the next mouse-up,
        /// which is marked handled so that editing a row's combo box does not change the grid
        /// selection.
        /// </summary>
        bool _disableSelectionChange = false;
        private void x_DataGrid_PreviewMouseUp(object sender, MouseButtonEventArgs e) {
            if (_disableSelectionChange) {
                e.Handled = true;
                _disableSelectionChange = false;
            }
        }

        private void ComboBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            _disableSelectionChange = true;
        }

        private void cmd_CanExe(object sender, CanExecuteRoutedEventArgs e) {

            // Search and OK need both search and user input enabled; Cancel needs only user input,
            // so it can be available when the other two are not.
            if (e.Command == Commands.SearchLan_Search) {
                e.CanExecute = VM.IsSearchEnabled && VM.IsUserEnabled;
            }

            if (e.Command == Commands.Button_Ok) {
                e.CanExecute = VM.IsSearchEnabled && VM.IsUserEnabled;
            }

            if (e.Command == Commands.Button_Cancel) {
                e.CanExecute = VM.IsUserEnabled;
            }
        }

        private void Manual_Search(object sender, System.EventArgs e) {
            // Local handler that selects each newly added device not already in the project;
            // Dispatcher.Invoke runs the selection on the window's UI thread.
            void OnDeviceAdded(object s, NotifyCollectionChangedEventArgs args) {
                if (args.Action == NotifyCollectionChangedAction.Add) {
                    foreach (Projects.Cfg_DeviceIxnerenFound dev in args.NewItems) {
                        if (!dev.IsInProject) {
                            this.Dispatcher.Invoke(() => {
                                this.x_DataGrid.SelectedItems.Add(dev);
                            });
                        }
                    }
                }
            }

            var f = new Form_ManualSearch(new VM_ManualSearch(VM.MyModel));
            f.Owner = this;
            f.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // The count taken before the dialog, and the handler attached only while the dialog is
            // open, show what the dialog added. For example, 5 devices before and 5 after an OK
            // result means nothing new was added, so the message is shown.
            var c = VM.MyList.Count;
            VM.MyList.CollectionChanged += OnDeviceAdded;
            var result = f.ShowDialog();
            VM.MyList.CollectionChanged -= OnDeviceAdded;
            if (c == VM.MyList.Count && result == true) {
                // Zobrazit správu o tom, že zadané přístroje se již v seznamu nacházejí.
                Share.MessageBox.WPFMessageBox.Show($"{Translates.TM_Text.DeviceAlreadyAddedToList}", $"{Translates.TM_Text.Information}",
                    Share.MessageBox.MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        private void cmd_Exe(object sender, ExecutedRoutedEventArgs e) {

            if (e.Command == Commands.SearchLan_Search) {
                VM.StartSearch();
            }

            if (e.Command == Commands.Button_Ok) {
                // OK sets IsClosed before closing; Cancel closes without it.
                VM.IsClosed = true;
                VM.Close();
            }

            if (e.Command == Commands.Button_Cancel) {
                VM.Close();
            }

        }

        private void VM_SearchFinishedEvent(object sender, System.EventArgs e) {
            // The event is marshalled onto the UI thread because it changes the grid's selection.
            this.Dispatcher.Invoke(() => {
                SelectAll();
            });
        }

        private void SelectAll() {
            // The selection is replaced only in Multiple or Extended mode; any other mode returns
            // without touching it.
            switch (this.VM.SelectionMode) {
                case GridSelectionMode.Multiple:
                case GridSelectionMode.Extended:
                    this.x_DataGrid.SelectedItems.Clear();
                    break;

                default:
                    return;
            }

            foreach (Projects.Cfg_DeviceIxnerenFound item in this.VM.MyList) {
                if (item.IsUpdateRequired || item.IsInProject==false) {
                    this.x_DataGrid.SelectedItems.Add(item);
                }
            }
        }

        private void ComboBoxExt_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            var cb = (System.Windows.Controls.ComboBox)sender;
            ((Projects.Cfg_DeviceIp)cb.DataContext).IpConn = (System.Net.IPAddress)cb.SelectedValue;
        }
    }
}
