/*
 * Reads a device's status without blocking the UI. The Read click turns off VM.IsOperationEnabled
 * and starts a background thread, which connects, reads the selected group into the view model and
 * disconnects. Failures are reported in a message box, and the flag is turned back on through the
 * Dispatcher.
 */
#nullable enable
using IXNEREN.Projects;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using IXNEREN.Share.MessageBox;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_DeviceStatus.xaml
    /// </summary>
    public partial class Con_DeviceStatus : UserControl
    {
        public Con_DeviceStatus()
        {
            InitializeComponent();
        }

        public VM_DeviceStatus VM { get { return x_VM; } }
        private void read_Click(object sender, RoutedEventArgs e)
        {
            // Both checks stop a read when one is already running or no group is chosen. The flag
            // is cleared before the thread starts, so further clicks are ignored until the read
            // ends.
            if (!VM.IsOperationEnabled) return;
            if (VM.SelectedGroup == null) return;
            VM.IsOperationEnabled = false;

            var t = new Thread(opRead) { Name = "tdev Thread" };
            t.Start();
        }
        private void opRead(object obj)
        {
            try
            {
                Dev_StatusAny tDevAny = x_VM.DevAny;

                try
                {
                    tDevAny.Connect();
                    tDevAny.Read(x_VM, x_VM.SelectedGroup);
                }
                finally
                {
                    // If Connect or Read throws, Disconnect still runs and the catch reports the
                    // error.
                    tDevAny.Disconnect();
                }
            }
            catch
            {
                Dispatcher.Invoke(() =>
                {
                    WPFMessageBox.Show("error during reading");
                });
            }

            Dispatcher.Invoke(() =>
            {
                VM.IsOperationEnabled = true;
            });
        }
    }
}
