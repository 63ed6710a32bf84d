// Stand-in for the Syncfusion WPF control library: a plain tab control and its tabs.
using System.Windows;
using System.Windows.Controls;

namespace Syncfusion.Windows.Tools.Controls
{
    public enum OverflowMode
    {
        Popup,
    }

    public class TabControlExt : TabControl
    {
        public static readonly DependencyProperty AllowDuplicateTabProperty = DependencyProperty.Register("AllowDuplicateTab", typeof(bool), typeof(TabControlExt), new PropertyMetadata(true));
        public static readonly DependencyProperty CanCloseDuplicateTabProperty = DependencyProperty.Register("CanCloseDuplicateTab", typeof(bool), typeof(TabControlExt));
        public static readonly DependencyProperty AllowTabReorderingProperty = DependencyProperty.Register("AllowTabReordering", typeof(bool), typeof(TabControlExt));
        public static readonly DependencyProperty EnableLabelEditProperty = DependencyProperty.Register("EnableLabelEdit", typeof(bool), typeof(TabControlExt));
        public static readonly DependencyProperty ShowToolTipProperty = DependencyProperty.Register("ShowToolTip", typeof(bool), typeof(TabControlExt));
        public static readonly DependencyProperty OverflowModeProperty = DependencyProperty.Register("OverflowMode", typeof(OverflowMode), typeof(TabControlExt));

        public bool AllowDuplicateTab { get => (bool)GetValue(AllowDuplicateTabProperty); set => SetValue(AllowDuplicateTabProperty, value); }
        public bool CanCloseDuplicateTab { get => (bool)GetValue(CanCloseDuplicateTabProperty); set => SetValue(CanCloseDuplicateTabProperty, value); }
        public bool AllowTabReordering { get => (bool)GetValue(AllowTabReorderingProperty); set => SetValue(AllowTabReorderingProperty, value); }
        public bool EnableLabelEdit { get => (bool)GetValue(EnableLabelEditProperty); set => SetValue(EnableLabelEditProperty, value); }
        public bool ShowToolTip { get => (bool)GetValue(ShowToolTipProperty); set => SetValue(ShowToolTipProperty, value); }
        public OverflowMode OverflowMode { get => (OverflowMode)GetValue(OverflowModeProperty); set => SetValue(OverflowModeProperty, value); }

        protected override DependencyObject GetContainerForItemOverride() => new TabItemExt();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is TabItem;

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            if (ShowToolTip && element is TabItem tab && tab.ToolTip == null)
                tab.ToolTip = tab.Header;
        }
    }

    public class TabItemExt : TabItem
    {
    }
}
