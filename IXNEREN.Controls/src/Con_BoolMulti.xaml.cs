using System.Windows.Controls;


namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_BoolMulti.xaml
    /// </summary>
    public partial class Con_BoolMulti : UserControl
    {
        /// <summary>
        /// This code only loads the XAML and adds no logic of its own.
        /// </summary>
        public Con_BoolMulti()
        {
            InitializeComponent();
        }
    }
}
