using System.Windows;
using System.Windows.Controls;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_EnumMultiVal.xaml
    /// </summary>
    public partial class Con_EnumMultiVal : UserControl
    {
        public Con_EnumMultiVal()
        {
            // The XAML holds all the layout and bindings; no code-behind logic.
            InitializeComponent();
        }
    }
}
