using IXNEREN.Projects;
using System.Windows.Controls;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_EventInVal.xaml
    /// </summary>
    public partial class Con_EventInVal : UserControl
    {
        public Con_EventInVal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Propojení kontrolu s jeho modelem
        /// </summary>
        public VM_EventVal VM { get => (VM_EventVal)DataContext; }
    }
}
