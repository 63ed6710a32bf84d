/*
 * Publishes an ItemSource dependency property and, when the control raises Loaded, sets it as the
 * DataContext of the Root element, so bindings inside the tab's markup resolve against the
 * supplied collection.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using IXNEREN.Controls;
using IXNEREN.Projects;
using static System.Net.Mime.MediaTypeNames;


namespace IXNEREN.Controls;

public partial class BaseTabItem : UserControl
{
    public static readonly DependencyProperty ItemSourceProperty =
        DependencyProperty.Register
            (
                "ItemSource", typeof(IEnumerable), typeof(BaseTabItem)
                , new UIPropertyMetadata(null)
            );
    public IEnumerable ItemSource
    {
        get { return (IEnumerable)GetValue(ItemSourceProperty); }
        set { SetValue(ItemSourceProperty, value); }
    }

    public BaseTabItem()
    {
        InitializeComponent();
        Loaded += BaseTabItem_Loaded;
    }

    private void BaseTabItem_Loaded(object sender, RoutedEventArgs e)
    {
        // ItemSource is read once here; its metadata has no change callback, so a value assigned
        // after Loaded is not passed on to Root by this class.
        Root.DataContext = ItemSource;
    }
}
