using System.Windows;
using System.Windows.Forms;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Asks for the folder that holds the user's firmware files.
    /// </summary>
    public class FwFolderBrowser
    {
        public string Title { get; set; }

        /// <summary>
        /// The chosen folder; set only when ShowDialog returns true.
        /// </summary>
        public string ResultPath { get; private set; }

        public bool? ShowDialog(Window owner, bool showNewFolderButton)
        {
            using (var dialog = new FolderBrowserDialog { Description = Title, ShowNewFolderButton = showNewFolderButton })
            {
                var result = owner != null ? dialog.ShowDialog(C_OldWindow.GetIWin32Window(owner)) : dialog.ShowDialog();
                if (result != System.Windows.Forms.DialogResult.OK)
                    return false;

                ResultPath = dialog.SelectedPath;
                return true;
            }
        }
    }
}
