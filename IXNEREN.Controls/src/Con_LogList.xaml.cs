/*
 * Shows the log list. Once the grid has loaded, its column headers take their texts from the view
 * model, and the Show All button opens the view model's log file.
 */
#nullable enable
using IXNEREN.Projects;
using System.Windows;
using System.Windows.Controls;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_LogList.xaml
    /// </summary>
    public partial class Con_LogList : UserControl
    {
        public Con_LogList()
        {
            InitializeComponent();
        }

        public VM_LogList VM { get { return x_VM; } }

        private void ShowAllButton_Click(object sender, RoutedEventArgs e)
        {
            OpenWithDefaultProgram(VM.LogFile);
        }

        private static void OpenWithDefaultProgram(string path)
        {
            // Always starts notepad.exe with the path as its argument, whatever program the file
            // type is associated with.
            System.Diagnostics.Process.Start("notepad.exe", path);
        }

        private void x_DataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            this.LogList_Col_Time.HeaderText = VM.Time;
            this.LogList_Col_Description.HeaderText = VM.Description;
            this.LogList_Col_Severity.HeaderText = VM.Severity;
        }
    }
}
