/*
 * Edits one event row through the view model `x_VM`. A window-level Click handler catches clicks
 * bubbling from any button inside. Buttons whose DataContext is a `C_Ev_Item` open
 * `Form_ConfigEdit` for the item's selected tree entry and copy the resulting description back
 * into its label. OK sets `VM.IsClosed` before closing, and Cancel just closes.
 */
using IXNEREN.Projects;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace IXNEREN.Controls
{
    public partial class Form_EventEditRow : Syncfusion.Windows.Shared.ChromelessWindow
    {
        public Form_EventEditRow()
        {
            InitializeComponent();
            // Registered on the window, so clicks from every nested button arrive here, including
            // OK and Cancel.
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(ui_Btn_Click));
        }

        public VM_EventEdit VM => x_VM;

        private void ui_Ok_Click(object sender, RoutedEventArgs e)
        {
            VM.IsClosed = true;
            Close();
        }

        private void ui_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ui_Btn_Click(object sender, RoutedEventArgs e)
        {

            if (e == null) return;
            // Only plain Button sources are handled. Other ButtonBase controls and buttons whose
            // DataContext is not a `C_Ev_Item` are ignored.
            if (!(e.OriginalSource is Button)) return;
            if ((e.OriginalSource as Button).DataContext is C_Ev_Item)
            {
                C_Ev_Item ev = (C_Ev_Item)(e.OriginalSource as Button).DataContext;
                // The selected item's Tag must be an `Em_TreeItem`; the cast throws otherwise.
                Em_TreeItem actTreeItem = (Em_TreeItem)ev.SelectedItem.Tag;

                var dialog = new Form_ConfigEdit()
                {
                    Owner = Application.Current.MainWindow,
                    VM =
                    {
                        DescLabel = actTreeItem.DescLabel
                    }
                };
                dialog.ShowDialog();
                // `Desc` is read back after the modal dialog returns, however it was closed.
                ev.SelectedItem.Label = actTreeItem.Desc;
            }
        }
    }
}
