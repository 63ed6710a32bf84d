/*
 * Forwards the button's click to the Exe method of a VM_ButtonVal data context; a click with any
 * other data context, or none, does nothing.
 */
using IXNEREN.Simuland4.Devices;
using System.Windows;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_ButtonVal.xaml
    /// </summary>
    public partial class Con_ButtonVal
    {
        public Con_ButtonVal()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext == null) return;
            if (!(DataContext is VM_ButtonVal)) return;
            (DataContext as VM_ButtonVal).Exe();
        }
    }
}
