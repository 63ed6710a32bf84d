using System.Windows.Controls;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_IpMask.xaml
    /// </summary>
    public partial class Con_IpMask : UserControl
    {
        /// <summary>
        /// This is a container whose editing is all defined in XAML.
        /// </summary>
        public Con_IpMask()
        {
            InitializeComponent();
        }
    }
}
