/*
 * A chromeless window whose only code is the default constructor, which loads the XAML layout
 * through InitializeComponent; no fields or event handlers are defined here.
 */
using IXNEREN.Simuland4.Devices;
using Syncfusion.Windows.Shared;
using System.Windows;
using System.Windows.Controls;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Interaction logic for Form_UpgradeApplication.xaml
    /// </summary>
    public partial class Form_UpgradeApplication : ChromelessWindow
    {
        #region Constructors

        #region Default
        /// <summary>
        /// Default constructor
        /// </summary>
        public Form_UpgradeApplication()
        {
            InitializeComponent();
        }
        #endregion
        #endregion

    }
}
