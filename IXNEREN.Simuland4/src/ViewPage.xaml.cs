/*
 * Code-behind for a page defined wholly in XAML; the constructor only loads that markup.
 */
using System.Windows.Controls;

namespace IXNEREN.Simuland4
{

    /// <summary>
    /// Interaction logic for ViewPage.xaml
    /// </summary>
    public partial class ViewPage : Page
    {

        #region constructors

        public ViewPage()
        {
            InitializeComponent();
        }

        #endregion constructors
    }
}
