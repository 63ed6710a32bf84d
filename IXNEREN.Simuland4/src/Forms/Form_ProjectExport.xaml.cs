using System.Windows;
using Syncfusion.Windows.Shared;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Export settings over the VM_ProjectExport given as DataContext: the projects to export and
    /// how the archive is protected. OK marks the export as configured.
    /// </summary>
    public partial class Form_ProjectExport : ChromelessWindow
    {
        public Form_ProjectExport()
        {
            InitializeComponent();
        }

        private VM_ProjectExport VM => (VM_ProjectExport)DataContext;

        private void x_Password_PasswordChanged(object sender, RoutedEventArgs e)
        {
            VM.Password = x_Password.Password;
        }

        private void ui_Ok_Click(object sender, RoutedEventArgs e)
        {
            if (VM.TotalProjects == 0)
                return;

            VM.IsConfigured = true;
            Close();
        }
    }
}
