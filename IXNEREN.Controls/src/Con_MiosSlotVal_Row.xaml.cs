using System.Windows.Controls;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_MiosSlotVal_Row.xaml
    /// </summary>
    public partial class Con_MiosSlotVal_Row : UserControl
    {
        /// <summary>
        /// This is a container whose editing is all defined in XAML.
        /// </summary>
        public Con_MiosSlotVal_Row()
        {
            InitializeComponent();
        }
    }
}
