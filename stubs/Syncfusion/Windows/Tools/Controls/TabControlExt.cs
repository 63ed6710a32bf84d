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
        /// <summary>
        /// This mode is only stored: the plain tab control wraps extra tabs into rows instead of
        /// moving them to a popup list as Syncfusion does.
        /// </summary>
        public static readonly DependencyProperty OverflowModeProperty = DependencyProperty.Register("OverflowMode", typeof(OverflowMode), typeof(TabControlExt));

        public bool AllowDuplicateTab { get => (bool)GetValue(AllowDuplicateTabProperty); set => SetValue(AllowDuplicateTabProperty, value); }
        public OverflowMode OverflowMode { get => (OverflowMode)GetValue(OverflowModeProperty); set => SetValue(OverflowModeProperty, value); }

        protected override DependencyObject GetContainerForItemOverride() => new TabItemExt();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is TabItem;
    }

    public class TabItemExt : TabItem
    {
    }
}
