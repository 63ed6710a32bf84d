/*
 * Lists projects in a Syncfusion grid, with its own VM_ProjectList as data context. Pressing Enter
 * or double-tapping a cell shows the process screen modally and then sets IsProjectOpened on the
 * view model. Selection changes copy the selected projects into the view model. FocusMe moves
 * keyboard focus to the grid and selects the first project when none is selected.
 */
#nullable enable
using IXNEREN.Projects;
using IXNEREN.Share;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_ProjectList.xaml
    /// </summary>
    public partial class Con_ProjectList : UserControl, I_FocusMe
    {
        public Con_ProjectList(string username = "")
        {
            InitializeComponent();
            this.DataContext = x_VM;

            Username = username;

            var tArchive = FwContainer.Instance;
        }

        public VM_ProjectList VM { get { return x_VM; } }
        private void x_DataGrid_KeyDownEnter(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Marks the key as handled so the grid does not also act on Return.
                e.Handled = true;
                Form_ProcessScreen.ShowDialog();
                x_VM.IsProjectOpened = true;
            }
        }

        public void FocusMe()
        {
            x_DataGrid.Focus();
            // A row is selected only when none is and the list is not empty.
            if (x_DataGrid.SelectedIndex < 0)
            {
                if (x_VM.Projects.MyList.Count() > 0)
                    x_DataGrid.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The field initializer runs before the constructor body, so x_VM already exists when it
        /// becomes the DataContext.
        /// </summary>
        private VM_ProjectList x_VM = new VM_ProjectList();
        private void x_DataGrid_CellDoubleTapped(object sender, Syncfusion.UI.Xaml.Grid.GridCellDoubleTappedEventArgs args)
        {
            Form_ProcessScreen.ShowDialog();

            x_VM.IsProjectOpened = true;
        }

        public string Username
        {
            get { return x_VM.Username;}
            set { x_VM.Username = value;}
        }

        private void x_DataGrid_SelectionChanged(object sender, Syncfusion.UI.Xaml.Grid.GridSelectionChangedEventArgs e)
        {
            var aSel = x_DataGrid.SelectedItems.OfType<Cfg_ProjectSmall>().ToArray();
            VM.SelectedProjects = aSel;

            // SelectedProject is set only for a single selection; none or several leave it null.
            if(aSel.Length==1)
            {
                VM.SelectedProject = aSel[0];
            }
            else
            {
                VM.SelectedProject = null;
            }
        }
    }
}
