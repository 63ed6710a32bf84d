using System.Windows;
using System.Windows.Controls;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Control for <see cref="VM_AuthenticatorPgmUserName"/> and <see cref="VM_AttributeRestrictionAccessGroup"/>
    /// </summary>
    public partial class Con_AuthPgm : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML; all behaviour lives in bindings.
        /// </summary>
        public Con_AuthPgm()
        {
            InitializeComponent();
        }
    }
}
