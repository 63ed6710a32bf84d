using System.Collections.Generic;
using System.Windows;
using Syncfusion.Windows.Shared;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Asks for the user name and password at start. The caller reads the credentials from VM
    /// once the dialog closed with OK.
    /// </summary>
    public partial class Form_UserLogin : ChromelessWindow
    {
        public Form_UserLogin(IEnumerable<string> allUsernames)
        {
            InitializeComponent();
            VM = new VM_UserLogin(allUsernames);
            DataContext = VM;
        }

        public VM_UserLogin VM { get; private set; }

        /// <summary>
        /// A silent login (credentials given on the command line) is confirmed at once, without
        /// waiting for the user.
        /// </summary>
        private void ChromelessWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (VM.IsSilent)
            {
                DialogResult = true;
                return;
            }
            x_Password.Focus();
        }

        private void x_Password_PasswordChanged(object sender, RoutedEventArgs e)
        {
            VM.Password = x_Password.Password;
        }

        private void ui_Ok_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
