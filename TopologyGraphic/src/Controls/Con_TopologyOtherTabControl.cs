using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using IXNEREN.Translates;
using ShareIxneren.Interfaces;
using TopologyGraphic.Controls;

namespace IXNEREN.Controls.Controls
{
    /// <summary>
    /// Device manager of the topology: one tab for each OtherTabControlItem of its DataContext (an
    /// OtherTabControl: all devices, devices not yet placed), each a tree of devices by kind.
    /// Devices are dragged from the tree onto a topology diagram; the context menu opens a device's
    /// properties.
    /// </summary>
    public class Con_TopologyOtherTabControl : UserControl
    {
        public static readonly RoutedEvent OpenDevicePropertiesEvent = EventManager.RegisterRoutedEvent("OpenDevicePropertiesEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Con_TopologyOtherTabControl));

        private Point _dragStart;

        public Con_TopologyOtherTabControl()
        {
            var tree = new FrameworkElementFactory(typeof(TreeView));
            tree.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(OtherTabControlItem.TreeViewCollection)));
            var header = new FrameworkElementFactory(typeof(TextBlock));
            header.SetBinding(TextBlock.TextProperty, new Binding(nameof(OtherTreeViewItemModel<IDevice>.Header)));
            tree.SetValue(ItemsControl.ItemTemplateProperty, new HierarchicalDataTemplate { ItemsSource = new Binding(nameof(OtherTreeViewItemModel<IDevice>.SubItems)), VisualTree = header });

            var tabHeader = new FrameworkElementFactory(typeof(TextBlock));
            tabHeader.SetBinding(TextBlock.TextProperty, new Binding(nameof(OtherTabControlItem.Header)));
            var tabs = new TabControl
            {
                ItemTemplate = new DataTemplate { VisualTree = tabHeader },
                ContentTemplate = new DataTemplate { VisualTree = tree }
            };
            tabs.SetBinding(ItemsControl.ItemsSourceProperty, new Binding());
            Content = tabs;

            var properties = new MenuItem { Header = TM_Text.Properties };
            properties.Click += Properties_Click;
            ContextMenu = new ContextMenu { Items = { properties } };
            ContextMenuOpening += (s, e) => e.Handled = (_menuItem = DeviceItemAt(e.OriginalSource)) == null;
            PreviewMouseLeftButtonDown += (s, e) => _dragStart = e.GetPosition(this);
            PreviewMouseMove += Tree_PreviewMouseMove;
        }

        public event RoutedEventHandler OpenDeviceProperties
        {
            add { AddHandler(OpenDevicePropertiesEvent, value); }
            remove { RemoveHandler(OpenDevicePropertiesEvent, value); }
        }

        /// <summary>
        /// The device item of the tree under an element, or null (a group, or no item).
        /// </summary>
        private static OtherTreeViewItemModel<IDevice> DeviceItemAt(object source)
        {
            for (var d = source as DependencyObject; d != null; d = d is Visual ? VisualTreeHelper.GetParent(d) : LogicalTreeHelper.GetParent(d))
            {
                if (d is TreeViewItem item)
                    return item.DataContext is OtherTreeViewItemModel<IDevice> model && model.Value != null ? model : null;
            }
            return null;
        }

        private OtherTreeViewItemModel<IDevice> _menuItem;

        private void Properties_Click(object sender, RoutedEventArgs e)
        {
            if (_menuItem?.Value != null)
                RaiseEvent(new RoutedEventArgs(OpenDevicePropertiesEvent, _menuItem.Value));
        }

        /// <summary>
        /// Dragging a device out of the tree hands it to the diagrams as a collection of tree items.
        /// </summary>
        private void Tree_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton != MouseButtonState.Pressed || (e.GetPosition(this) - _dragStart).Length < SystemParameters.MinimumHorizontalDragDistance)
                return;
            var item = DeviceItemAt(e.OriginalSource);
            if (item == null)
                return;
            var data = new DataObject(typeof(ObservableCollection<object>), new ObservableCollection<object> { item });
            DragDrop.DoDragDrop(this, data, DragDropEffects.Move | DragDropEffects.Copy);
        }
    }
}
