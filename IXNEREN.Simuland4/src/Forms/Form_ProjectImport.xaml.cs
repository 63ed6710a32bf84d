using System.Linq;
using System.Windows;
using System.Windows.Controls;
using IXNEREN.Projects;
using Syncfusion.Windows.Shared;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Import settings over the VM_ProjectImport given as DataContext: the projects chosen from
    /// the archive and the password it was exported with. OK (enabled once the choice is ready)
    /// marks the import as configured.
    /// </summary>
    public partial class Form_ProjectImport : ChromelessWindow
    {
        public Form_ProjectImport()
        {
            InitializeComponent();
        }

        private VM_ProjectImport VM => (VM_ProjectImport)DataContext;

        private void x_List_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            VM.SelectedProjects = x_List.SelectedItems.OfType<Cfg_ProjectSmall>().ToArray();
        }

        private void x_Password_PasswordChanged(object sender, RoutedEventArgs e)
        {
            VM.Password = x_Password.Password;
        }

        private void ui_Ok_Click(object sender, RoutedEventArgs e)
        {
            VM.IsConfigured = true;
            Close();
        }
    }
}
