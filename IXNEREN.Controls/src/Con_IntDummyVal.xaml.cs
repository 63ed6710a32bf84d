using System.Windows;
using System.Windows.Controls;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_IntDummyVal.xaml
    /// </summary>
    public partial class Con_IntDummyVal : UserControl
    {
        public Con_IntDummyVal()
        {
            // The XAML holds all the layout and bindings; no code-behind logic.
            InitializeComponent();
        }
    }
}
