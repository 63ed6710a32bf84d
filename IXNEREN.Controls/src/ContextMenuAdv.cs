/*
 * A context menu that hides and closes itself when it opens with no visible MenuItem. On closing,
 * it restores its visibility so the next opening is judged afresh. Its style is based on the
 * ContextMenu style found in resources.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace IXNEREN.Controls
{
    public class ContextMenuAdv : ContextMenu
    {
        public ContextMenuAdv()
        {
            Opened += ContextMenuAdv_Opened;
            Closed += ContextMenuAdv_Closed;

            Style = new Style(typeof(ContextMenuAdv)) { BasedOn = (Style)FindResource(typeof(ContextMenu)) };
        }

        private void ContextMenuAdv_Opened(object sender, RoutedEventArgs e)
        {
            // Items that are not MenuItem, such as separators, are ignored, and a menu with no
            // MenuItem at all counts as empty because All is true on an empty sequence.
            if ((sender as System.Windows.Controls.ContextMenu).Items.OfType<System.Windows.Controls.MenuItem>().All(x => x.Visibility != System.Windows.Visibility.Visible))
            {
                (sender as System.Windows.Controls.ContextMenu).Visibility = System.Windows.Visibility.Collapsed;
                (sender as System.Windows.Controls.ContextMenu).IsOpen = false;
            }
            else
            {
                (sender as System.Windows.Controls.ContextMenu).Visibility = System.Windows.Visibility.Visible;
            }
        }

        private void ContextMenuAdv_Closed(object sender, RoutedEventArgs e)
        {
            if ((sender as System.Windows.Controls.ContextMenu).Visibility != System.Windows.Visibility.Visible)
            {
                (sender as System.Windows.Controls.ContextMenu).Visibility = System.Windows.Visibility.Visible;
            }
        }
    }
}
