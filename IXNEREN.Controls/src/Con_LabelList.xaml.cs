/*
 * Hosts the label list view and exposes the x_VM instance as VM; it holds no other logic.
 */
#nullable enable
using IXNEREN.Projects;
using System.Windows;
using System.Windows.Controls;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_LabelList.xaml
    /// </summary>
    public partial class Con_LabelList : UserControl
    {
        public Con_LabelList()
        {
            InitializeComponent();
        }
        public VM_LabelList VM { get { return x_VM; } }
    }
}
