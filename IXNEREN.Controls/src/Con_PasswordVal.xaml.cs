/*
 * Code-behind for a password control whose VM property returns its DataContext as VM_PasswordVal,
 * or null if it is any other type.
 */
using System.Windows.Controls;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_PasswordVal.xaml
    /// </summary>
    public partial class Con_PasswordVal : UserControl
    {

        public Con_PasswordVal ()
        {
            InitializeComponent();
        }

        public Simuland4.Devices.VM_PasswordVal VM
        {
            get { Simuland4.Devices.VM_PasswordVal vm = this.DataContext as Simuland4.Devices.VM_PasswordVal; if (vm != null) { return vm; } else { return null; } }
        }
        
    }
}
