using System.Windows;
using System.Windows.Controls;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_EnumVal.xaml
    /// </summary>
    public partial class Con_EnumVal : UserControl
    {
        public Con_EnumVal()
        {

            // The XAML holds all the layout and bindings; no code-behind logic.
            InitializeComponent();
           
        }
    }
}
