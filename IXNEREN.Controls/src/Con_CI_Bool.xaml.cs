using System.Windows;
using System.Windows.Controls;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_CI_Bool.xaml
    /// </summary>
    public partial class Con_CI_Bool : UserControl
    {
        /// <summary>
        /// All behaviour for this control is declared in its XAML.
        /// </summary>
        public Con_CI_Bool()
        {
            InitializeComponent();
        }
    }
}
