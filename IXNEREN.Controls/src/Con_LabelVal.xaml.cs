using IXNEREN.Simuland4.Devices;
using IXNEREN.Share;
using System.Windows;
using System.Windows.Controls;
using System.Xaml;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_LabelVal.xaml
    /// </summary>
    public partial class Con_LabelVal : UserControl
    {
        public Con_LabelVal ()
        {
            InitializeComponent();
        }


        private IXNEREN.Share.VM_LabelVal vm
        {
            // Esta propiedad facilita el uso de la viewmodel del control, es el mismo objeto que this.DataContext.
            get { if (this.DataContext is IXNEREN.Share.VM_LabelVal) { return (IXNEREN.Share.VM_LabelVal)this.DataContext; } else { return null; } }
        }

        /// <summary>
        /// When the view model marks the value as null, the whole field row is hidden. That row is
        /// the second ContentPresenter above this TextBlock.
        /// </summary>
        private void TextBlock_Loaded (object sender, RoutedEventArgs e)
        {
            // This throws when DataContext is not a VM_LabelVal, because vm is then null.
            if (vm.IsNull)
            {
                // Obtenemos el control Con_UserField asociado.
                ContentPresenter control1 = (sender as DependencyObject).FindAncestor<ContentPresenter>();
                if (control1 != null)
                {
                    // The search starts above the first presenter, because the first one wraps
                    // this control itself.
                    ContentPresenter parentControl = control1.FindAncestor<ContentPresenter>();

                    if (parentControl != null)
                        parentControl.Visibility = Visibility.Collapsed;
                }
            }
        }

    }
}
