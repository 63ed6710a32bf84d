/*
 * Dialog over the settings view model VM; OK sets VM.IsClosed before closing and Cancel does not,
 * so the caller reads that flag to tell the two apart.
 */
using System.Windows;
using System.Windows.Controls;

namespace IXNEREN.Controls
{
    public partial class Form_ProjectSettingsEdit : Syncfusion.Windows.Shared.ChromelessWindow
    {
        public Form_ProjectSettingsEdit()
        {
            InitializeComponent();
        }

        public VM_ProjectSettingsEdit VM
        {
            get { return x_VM; }
        }

        private void ui_Ok_Click(object sender, RoutedEventArgs e)
        {
            VM.IsClosed = true;
            Close();
        }

        private void ui_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
