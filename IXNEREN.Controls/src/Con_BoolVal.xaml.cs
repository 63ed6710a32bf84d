using System.Windows;
using System.Windows.Controls;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_BoolVal.xaml
    /// </summary>
    public partial class Con_BoolVal : UserControl
    {
        /// <summary>
        /// This code only loads the XAML and adds no logic of its own.
        /// </summary>
        public Con_BoolVal()
        {
            InitializeComponent();
        }
    }
}
