/*
 * Language selection window. Its OK button marks the view model closed and then closes the window.
 */
using Syncfusion.Windows.Shared;
using System.Windows;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Interakční logika pro Form_Language.xaml
    /// </summary>
    public partial class Form_Language : ChromelessWindow
    {
        public Form_Language()
        {
            InitializeComponent();
        }

        private void ui_Ok_Click(object sender, RoutedEventArgs e)
        {
            // IsClosed is set before Close, so it is already true when the window goes away.
            x_VM.IsClosed = true;
            Close();
        }
    }
}
