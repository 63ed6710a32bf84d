/*
 * Dialog for editing a description label through VM_ConfigEdit, which can open nested copies of
 * itself. A window-level handler catches bubbling button clicks and picks the edit target from the
 * clicked button's DataContext. A Cfg_DeviceMios gets a temporary C_Label, whose text is copied
 * back to Description after the nested dialog closes, while a Cfg_MiosSlotRow hands its PinLabel
 * straight to the nested dialog.
 */
using System.Windows;
using System.Windows.Controls;
using IXNEREN.Projects;
using Syncfusion.Windows.Shared;

namespace IXNEREN.Controls
{
	/// <summary>
	/// Interaction logic for Form_ConfigEdit.xaml
	/// </summary>
	public partial class Form_ConfigEdit : ChromelessWindow
	{
		public Form_ConfigEdit()
		{
			this.InitializeComponent();
            // Registering on the window receives Click from any Button inside it, including
            // buttons that have no handler of their own.
            this.AddHandler(Button.ClickEvent, new RoutedEventHandler(ui_Btn_Click));
		}

        public VM_ConfigEdit VM { get { return x_VM; } }

        private void ui_Ok_Click(object sender, RoutedEventArgs e)
        {
            VM.IsClosed = true;
            this.Close();
        }

        private void ui_Btn_Click(object sender, RoutedEventArgs e)
        {
            if (e == null) return;
            if (!(e.OriginalSource is Button)) return;
            if ((e.OriginalSource as Button).DataContext is Cfg_DeviceMios)
            {
                var dev = (Cfg_DeviceMios)(e.OriginalSource as Button).DataContext;
                C_Label l = new C_Label();
                l.Text = dev.Description;

                // VM has no setter, so this nested initializer sets DescLabel on the new form's
                // existing VM object.
                Form_ConfigEdit form = new Form_ConfigEdit() { Owner = Application.Current.MainWindow, VM = { DescLabel = l } };

                form.ShowDialog();
                dev.Description = l.Text;
            }
            else if ((e.OriginalSource as Button).DataContext is Cfg_MiosSlotRow)
            {
                var slot = (Cfg_MiosSlotRow)(e.OriginalSource as Button).DataContext;
                Form_ConfigEdit form = new Form_ConfigEdit() { Owner = Application.Current.MainWindow, VM = { DescLabel = slot.PinLabel } };

                form.ShowDialog();
            }
        }
	}
}
