using IXNEREN.Projects;
using System.Windows.Controls;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_EventVal.xaml
    /// </summary>
    public partial class Con_EventVal : UserControl
    {
        public Con_EventVal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Propojení kontrolu s jeho modelem
        /// </summary>
        public VM_EventVal VM { get => (VM_EventVal)DataContext; }
    }
}
