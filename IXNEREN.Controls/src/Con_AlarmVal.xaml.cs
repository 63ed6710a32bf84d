using System.Windows;
using System.Windows.Controls;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_AlarmVal.xaml
    /// </summary>
    public partial class Con_AlarmVal : UserControl
    {
        /// <summary>
        /// This code only loads the XAML and adds no logic of its own.
        /// </summary>
        public Con_AlarmVal()
        {
            InitializeComponent();
        }
    }
}
