using System;
using System.Windows;
using Syncfusion.Windows.Shared;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Creates a user (no source) or edits the given one. An edit works on a copy that is applied
    /// to the source only when the dialog closes with OK.
    /// </summary>
    public partial class Form_UserAddEdit : ChromelessWindow
    {
        public Form_UserAddEdit(Login source = null)
        {
            InitializeComponent();
            VM = new VM_UserAddEdit(source);
            VM.BeginEdit();
            DataContext = VM;
        }

        public VM_UserAddEdit VM { get; private set; }

        private void x_Password_PasswordChanged(object sender, RoutedEventArgs e)
        {
            VM.PasswordChanged = true;
            VM.Password = x_Password.Password;
            VM.PasswordAgain = x_PasswordAgain.Password;
            x_PasswordsDiffer.Visibility = VM.PasswordsAreTheSame ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// The dialog is confirmed only with matching passwords.
        /// </summary>
        private void ui_Ok_Click(object sender, RoutedEventArgs e)
        {
            if (!VM.PasswordsAreTheSame)
                return;

            VM.EndEdit();
            DialogResult = true;
        }

        private void ChromelessWindow_Closed(object sender, EventArgs e)
        {
            if (DialogResult != true)
                VM.CancelEdit();
        }
    }
}
