/*
 * Code-behind for the project import/export window. It sets a VM_ImportExport as the data context
 * and routes each Import or Export button click to the VM_ProjectItem bound to that button. It
 * also copies the text typed into the password box onto the selected item.
 */
using DeviceGenerator;
using IXNEREN.Projects;
using Serilog;
using System.Collections.ObjectModel;
using Syncfusion.Windows.Shared;
using System.Windows;
using System.Windows.Controls;

namespace IXNEREN.Simuland4
{
    /// <summary>
    /// Interaction logic for Form_ImportExport.xaml
    /// </summary>
    public partial class Form_ImportExport : ChromelessWindow
    {
        public Form_ImportExport(Cfg_ProjectList projectList, ObservableCollection<Cfg_ProjectSmall> currentWorkspaceProjectsList)
        {
            InitializeComponent();
            this.DataContext = new VM_ImportExport(projectList, currentWorkspaceProjectsList);
        }

        /// <summary>
        /// The cast assumes the button sits inside an item template whose DataContext is a
        /// VM_ProjectItem.
        /// </summary>
        private void ImportButton_Click(object sender, RoutedEventArgs e)
        {
            ((VM_ProjectItem)(sender as Button).DataContext).ImportClick(sender, e);
        }

        private void ExporButton_Click(object sender, RoutedEventArgs e)
        {
            ((VM_ProjectItem)(sender as Button).DataContext).ExportClick(sender, e);
        }

        /// <summary>
        /// PasswordBox.Password is not a dependency property and cannot be data-bound, so it is
        /// copied here on every change; with no item selected, the typed text is not stored
        /// anywhere.
        /// </summary>
        private void x_Password_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (listBox.SelectedItem != null)
                ((VM_ProjectItem)listBox.SelectedItem).Password = (sender as System.Windows.Controls.PasswordBox).Password;
        }
    }
}
