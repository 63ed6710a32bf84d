/*
 * A dialog for editing one tool item. The OK button closes it with a true result. Two browse
 * buttons use Windows Forms pickers to fill a file path box and a working folder box. Each picker
 * puts its choice into its text box and tooltip, then pushes the text to the bound source.
 * Cancelling clears both. ArgumentsHelp exposes help text from ToolUserArguments for the window to
 * show.
 */
using IXNEREN.Simuland4.Tools;
using Syncfusion.Windows.Shared;
using System.Windows;
using System.Windows.Forms;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Edition of a tool item
    /// </summary>
    public partial class Form_ToolItemEdit : ChromelessWindow
    {
        /// <summary>
        /// Construct base
        /// </summary>
        public Form_ToolItemEdit()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Button ok event
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window opened with ShowDialog closes it, and ShowDialog
            // returns true to the caller.
            DialogResult = true;
        }

        /// <summary>
        /// Using windows OpenFileDialog to retrieve the URI afeter a user selection
        /// </summary>
        private void BtnFileOpen_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialg = new OpenFileDialog();
            switch (dialg.ShowDialog())
            {
                case System.Windows.Forms.DialogResult.OK:
                    {
                        string sFileName = dialg.FileName;
                        TxtFile.Text = sFileName;
                        TxtFile.ToolTip = sFileName;
                    }
                    break;
                case System.Windows.Forms.DialogResult.Cancel:
                // Cancel and every other result fall through to here, so closing the picker
                // without choosing clears any earlier path instead of keeping it.
                default:
                    {
                        TxtFile.Text = null;
                        TxtFile.ToolTip = null;
                    }
                    break;
            }
            // UpdateSource writes the text set in code to the bound source right away, without
            // waiting for the box to lose focus.
            TxtFile.GetBindingExpression(System.Windows.Controls.TextBox.TextProperty).UpdateSource();
        }

        /// <summary>
        /// Using windows FolderBrowserDialog to retrieve the UIR after a user selection
        /// </summary>
        private void BtnFolderOpen_Click(object sender, RoutedEventArgs e)
        {
            FolderBrowserDialog dialg = new FolderBrowserDialog();
            switch (dialg.ShowDialog())
            {
                case System.Windows.Forms.DialogResult.OK:
                    {
                        string sSelPath = dialg.SelectedPath;
                        WorkingFolder.Text = sSelPath;
                        WorkingFolder.ToolTip = sSelPath;
                    }
                    break;
                case System.Windows.Forms.DialogResult.Cancel:
                default:
                    {
                        // Null is pushed to the source as well, so a cancelled pick also clears
                        // the bound folder value.
                        WorkingFolder.Text = null;
                        WorkingFolder.ToolTip = null;

                    }
                    break;
            }
            WorkingFolder.GetBindingExpression(System.Windows.Controls.TextBox.TextProperty).UpdateSource();
        }
        /// <summary>
        /// Add help to user tool args
        /// </summary>
        public string ArgumentsHelp => ToolUserArguments.UserHelp();
    }
}
