// Stand-in for the Syncfusion WPF control library: a tree view whose items can be renamed in place.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Syncfusion.Windows.Tools.Controls
{
    public class TreeViewAdv : TreeView
    {
        public static readonly DependencyProperty SelectedTreeItemProperty = DependencyProperty.Register("SelectedTreeItem", typeof(object), typeof(TreeViewAdv),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((TreeViewAdv)d).Select(e.NewValue)));

        /// <summary>The selected data item; setting it selects the item's container where one is realized.</summary>
        public object SelectedTreeItem { get => GetValue(SelectedTreeItemProperty); set => SetValue(SelectedTreeItemProperty, value); }

        /// <summary>The container of the selected item.</summary>
        public TreeViewItemAdv SelectedContainer { get; private set; }

        protected override DependencyObject GetContainerForItemOverride() => new TreeViewItemAdv();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is TreeViewItemAdv;

        protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e)
        {
            SelectedContainer = Find(this, e.NewValue);
            SelectedTreeItem = e.NewValue;
            base.OnSelectedItemChanged(e);
        }

        private void Select(object item)
        {
            if (item != null && !Equals(SelectedItem, item) && Find(this, item) is TreeViewItemAdv container)
                container.IsSelected = true;
        }

        private static TreeViewItemAdv Find(ItemsControl parent, object item)
        {
            if (item == null) return null;
            if (parent.ItemContainerGenerator.ContainerFromItem(item) is TreeViewItemAdv found) return found;
            foreach (object child in parent.Items)
                if (parent.ItemContainerGenerator.ContainerFromItem(child) is TreeViewItemAdv container && Find(container, item) is TreeViewItemAdv deeper)
                    return deeper;
            return null;
        }
    }

    public delegate void EditModeChangeHandler(object sender, EditModeChangeEventArgs e);

    public class EditModeChangeEventArgs : RoutedEventArgs
    {
        public EditModeChangeEventArgs(RoutedEvent routedEvent, object source, object oldValue, object newValue) : base(routedEvent, source)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }
        public object NewValue { get; }

        protected override void InvokeEventHandler(System.Delegate genericHandler, object genericTarget) => ((EditModeChangeHandler)genericHandler)(genericTarget, this);
    }

    public class TreeViewItemAdv : TreeViewItem
    {
        public static readonly DependencyProperty IsEditableProperty = DependencyProperty.Register("IsEditable", typeof(bool), typeof(TreeViewItemAdv), new PropertyMetadata(true));
        public static readonly DependencyProperty IsInEditModeProperty = DependencyProperty.Register("IsInEditMode", typeof(bool), typeof(TreeViewItemAdv),
            new PropertyMetadata(false, (d, e) => ((TreeViewItemAdv)d).OnIsInEditModeChanged((bool)e.NewValue)));
        public static readonly RoutedEvent AfterItemEditEvent = EventManager.RegisterRoutedEvent("AfterItemEdit", RoutingStrategy.Bubble, typeof(EditModeChangeHandler), typeof(TreeViewItemAdv));

        private Popup _editor;
        private string _oldText;

        public bool IsEditable { get => (bool)GetValue(IsEditableProperty); set => SetValue(IsEditableProperty, value); }
        public bool IsInEditMode { get => (bool)GetValue(IsInEditModeProperty); set => SetValue(IsInEditModeProperty, value); }

        public event EditModeChangeHandler AfterItemEdit
        {
            add => AddHandler(AfterItemEditEvent, value);
            remove => RemoveHandler(AfterItemEditEvent, value);
        }

        protected override DependencyObject GetContainerForItemOverride() => new TreeViewItemAdv();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is TreeViewItemAdv;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.F2 && IsSelected) { IsInEditMode = true; e.Handled = true; }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Editing puts a text box over the item's header, filled with the header's text. Return or
        /// leaving the box ends the edit and raises AfterItemEdit with the new text; Escape drops it.
        /// </summary>
        private void OnIsInEditModeChanged(bool editing)
        {
            if (!editing)
            {
                if (_editor != null) _editor.IsOpen = false;
                _editor = null;
                return;
            }
            if (!IsEditable) { IsInEditMode = false; return; }
            var header = GetTemplateChild("PART_Header") as FrameworkElement ?? this;
            _oldText = (header as TextBlock ?? VisualTree.Descendants<TextBlock>(header).FirstOrDefault())?.Text ?? Header?.ToString() ?? "";
            var box = new TextBox { Text = _oldText, MinWidth = header.ActualWidth + 20 };
            _editor = new Popup { PlacementTarget = header, Placement = PlacementMode.Relative, Child = box, StaysOpen = false };
            box.KeyDown += (s, e) =>
            {
                if (e.Key == Key.Return) { EndEdit(box.Text); e.Handled = true; }
                else if (e.Key == Key.Escape) { IsInEditMode = false; e.Handled = true; }
            };
            box.LostKeyboardFocus += (s, e) => EndEdit(box.Text);
            _editor.Closed += (s, e) => IsInEditMode = false;
            _editor.IsOpen = true;
            box.Focus();
            box.SelectAll();
        }

        private void EndEdit(string text)
        {
            if (!IsInEditMode) return;
            IsInEditMode = false;
            RaiseEvent(new EditModeChangeEventArgs(AfterItemEditEvent, this, _oldText, text));
        }
    }
}
