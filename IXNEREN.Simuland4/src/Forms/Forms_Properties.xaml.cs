/*
 * Shows a chromeless window whose bindings read from a VM_Properties built around the given
 * device; the close button calls Restore on that view model, then closes.
 */
using System.Windows;
using IXNEREN.Controls;
using Syncfusion.Windows.Shared;
using ShareIxneren.Interfaces;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Interaction logic for Form_Properties.xaml
    /// </summary>
    public partial class Form_Properties : ChromelessWindow
    {
        /// <summary>
        /// Set once in the constructor, so the close handler can reach the same view model the
        /// bindings use.
        /// </summary>
        private VM_Properties _vm;

        public Form_Properties(IDevice device)
        {
            InitializeComponent();
            SetDataContext(device);
        }

        private void SetDataContext(IDevice device)
        {
            _vm = new VM_Properties(device);
            DataContext = _vm;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Restore runs before Close; closing the window another way does not go through this
            // handler.
            _vm.Restore();
            Close();
        }
    }
}
