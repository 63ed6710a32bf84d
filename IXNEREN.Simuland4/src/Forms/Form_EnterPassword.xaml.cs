using System.Windows;
using Syncfusion.Windows.Shared;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Asks for a password; IsClosed tells that it was confirmed with OK.
    /// </summary>
    public partial class Form_EnterPassword : ChromelessWindow
    {
        public Form_EnterPassword()
        {
            InitializeComponent();
            x_VM.Password = string.Empty;
        }

        private void x_Password_PasswordChanged(object sender, RoutedEventArgs e)
        {
            x_VM.Password = x_Password.Password;
        }

        private void ui_Ok_Click(object sender, RoutedEventArgs e)
        {
            x_VM.IsClosed = true;
            Close();
        }
    }
}
