using IXNEREN.Simuland4.Devices;
using System.Windows;
using System.Windows.Controls;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_MacVal.xaml
    /// </summary>
    public partial class Con_MacVal : UserControl
    {
        C_Conv_IpToMacAddr conv = new C_Conv_IpToMacAddr();
        public Con_MacVal()
        {
            InitializeComponent();
            x_ip.Text = "0.0.0.0";
        }

        /// <summary>
        /// This converts the IP text into a MAC address and pushes it to the bound MAC field by
        /// hand. The IP box is then reset for the next entry.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            MacAddr x = (MacAddr)conv.ConvertBack(x_ip.Text, null,null,null);
            // No entiendo porque tengo q hacer esto porque la conversión debería actualizar los campos. Quizás esté confundido con los XAML seleccionados
            x_mac.Text = x.ToString();
            // UpdateSource is needed because setting Text in code does not write back through the
            // binding on its own.
            x_mac.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            x_ip.Text = "0.0.0.0";
        }
    }
}
