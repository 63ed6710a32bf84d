// Stand-in for the Syncfusion WPF control library: a list whose items are checked by selecting them.
using System.Windows;
using System.Windows.Controls;

namespace Syncfusion.Windows.Tools.Controls
{
    public class CheckListBox : ListBox
    {
        public CheckListBox()
        {
            SelectionMode = SelectionMode.Multiple;
        }

        protected override DependencyObject GetContainerForItemOverride() => new CheckListBoxItem();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is CheckListBoxItem;
    }

    /// <summary>IsChecked follows the item's selection and the other way round.</summary>
    public class CheckListBoxItem : ListBoxItem
    {
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(bool?), typeof(CheckListBoxItem),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((CheckListBoxItem)d).IsSelected = e.NewValue as bool? == true));

        public bool? IsChecked { get => (bool?)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }

        protected override void OnSelected(RoutedEventArgs e)
        {
            base.OnSelected(e);
            IsChecked = true;
        }

        protected override void OnUnselected(RoutedEventArgs e)
        {
            base.OnUnselected(e);
            IsChecked = false;
        }
    }
}
