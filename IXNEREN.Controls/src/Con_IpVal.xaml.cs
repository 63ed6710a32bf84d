using System.Windows.Controls;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_IpVal.xaml
    /// </summary>
    public partial class Con_IpVal : UserControl
    {
        /// <summary>
        /// This is a container whose editing is all defined in XAML.
        /// </summary>
        public Con_IpVal ()
        {
            InitializeComponent();
        }

    }
}
