using System.Windows;
using System.Windows.Controls;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_AuthSnmp2.xaml
    /// </summary>
    public partial class Con_AuthSnmp2 : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML.
        /// </summary>
        public Con_AuthSnmp2()
        {
            InitializeComponent();
        }
    }
}
