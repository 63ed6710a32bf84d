/*
 * Window for choosing firmware. In this code behind, only OK marks the view model closed before
 * the window closes.
 */
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.Shared;
using System;
using System.Windows;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Interakční logika pro Form_FirmwareSelect.xaml
    /// </summary>
    public partial class Form_FirmwareSelect : ChromelessWindow
    {
        public Form_FirmwareSelect()
        {
            InitializeComponent();
        }

        private void ui_Closed(object sender, EventArgs e)
        {
        }

        private void ui_Cancel_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ui_Ok_Click(object sender, RoutedEventArgs e)
        {
            // IsClosed is set before Close, so it is already true when the window goes away. Other
            // ways of closing leave it unset here.
            x_VM.IsClosed = true;
            Close();
        }
    }
}
