/*
 * Code-behind for a view bound to a VM_ChangeOnWeb: a button copies its Url to the clipboard, and
 * hyperlinks open their target through Process.Start.
 */
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_ChangeOnWeb.xaml
    /// </summary>
    public partial class Con_ChangeOnWeb : UserControl
    {
        public Con_ChangeOnWeb()
        {
            InitializeComponent();
        }

        private void CopyButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // A DataContext of another type gives null here, and the resulting exception is
                // swallowed, as are clipboard errors.
                System.Windows.Clipboard.SetText((this.DataContext as VM_ChangeOnWeb).Url);
            }
            catch (System.Exception) { }
        }

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            // Marks the navigation as handled once the process start has been requested.
            e.Handled = true;
        }
    }
}
