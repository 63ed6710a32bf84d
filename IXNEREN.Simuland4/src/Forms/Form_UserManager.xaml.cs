/*
 * The window binds to the LoginTable it is given and changes that table in place. Add opens
 * Form_UserAddEdit empty and passes its VM.Source to CreateNewUser. Edit opens the same form on
 * the selected Login and then refreshes the list. Remove refuses the current login, asks for
 * confirmation and then calls RemoveUser. Errors from CreateNewUser are told apart by exception
 * type, and each is shown in its own message box.
 */
using System.Windows;
using IXNEREN.Share.MessageBox;
using IXNEREN.Translates;
using Syncfusion.Windows.Shared;
using MessageBoxButton = IXNEREN.Share.MessageBox.MessageBoxButton;
using MessageBoxResult = IXNEREN.Share.MessageBox.MessageBoxResult;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Lists the users of the login table and adds, edits and removes them. The caller saves the
    /// table when the dialog closes with OK.
    /// </summary>
    public partial class Form_UserManager : ChromelessWindow
    {
        private readonly LoginTable _logins;

        public Form_UserManager(LoginTable logins)
        {
            InitializeComponent();
            _logins = logins;
            DataContext = logins;
        }

        private void ui_Add_Click(object sender, RoutedEventArgs e)
        {
            var form = new Form_UserAddEdit();
            form.Owner = this;
            if (form.ShowDialog() != true)
                return;

            try
            {
                // CreateNewUser signals an empty or duplicate username by throwing. Each case
                // shows its own error, and the manager window stays open so the user can try
                // again.
                _logins.CreateNewUser(form.VM.Source);
            }
            catch (LoginTable.EmptyUsername)
            {
                WPFMessageBox.Show(this, TM_Text.UsernameIsRequred, TM_Text.AddUser, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (LoginTable.UsernameExists)
            {
                WPFMessageBox.Show(this, TM_Text.UsernameExists, TM_Text.AddUser, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ui_Edit_Click(object sender, RoutedEventArgs e)
        {
            // If nothing is selected, or the selection is not a Login, the handler does nothing.
            if (!(x_List.SelectedItem is Login login))
                return;

            var form = new Form_UserAddEdit(login);
            form.Owner = this;
            form.ShowDialog();
            // The list is refreshed whatever the edit form returned, so it shows any change made
            // to the selected Login object.
            x_List.Items.Refresh();
        }

        /// <summary>
        /// The user who is logged in cannot be removed.
        /// </summary>
        private void ui_Remove_Click(object sender, RoutedEventArgs e)
        {
            if (!(x_List.SelectedItem is Login login))
                return;

            // The selection is compared with App_Global.CurrentLogin through Equals. On a match
            // the handler stops before any confirmation is asked.
            if (login.Equals(App_Global.CurrentLogin))
            {
                WPFMessageBox.Show(this, TM_Text.LoggedInUserCantRemove, TM_Text.RemoveUser, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The confirmation box shows only the username as its text. Any answer other than Yes
            // leaves the table unchanged.
            if (WPFMessageBox.Show(this, login.Username, TM_Text.RemoveUser, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;

            _logins.RemoveUser(login);
        }

        private void ui_Ok_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the modal dialog with true. The add and remove handlers
            // have already changed the table itself.
            DialogResult = true;
        }
    }
}
