using IXNEREN.Projects;
using System.Windows.Controls;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_EventOutVal.xaml
    /// </summary>
    public partial class Con_EventOutVal : UserControl
    {
        public Con_EventOutVal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Propojení kontrolu s jeho modelem
        /// </summary>
        public VM_EventVal VM { get => (VM_EventVal)DataContext; }
    }
}
