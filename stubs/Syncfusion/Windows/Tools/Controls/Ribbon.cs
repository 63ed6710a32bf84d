// Stand-in for the Syncfusion WPF control library: the ribbon as a plain window, tab control, tabs, groups and buttons.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace Syncfusion.Windows.Tools.Controls
{
    /// <summary>
    /// This is an ordinary window, whereas Syncfusion's RibbonWindow draws the ribbon into its own
    /// title bar.
    /// </summary>
    public class RibbonWindow : Window
    {
    }

    public class Ribbon : TabControl
    {
        public static readonly DependencyProperty RibbonTitleProperty = DependencyProperty.Register("RibbonTitle", typeof(string), typeof(Ribbon));
        public static readonly DependencyProperty MinimizeRibbonOnTabSelectionProperty = DependencyProperty.Register("MinimizeRibbonOnTabSelection", typeof(bool), typeof(Ribbon));

        public string RibbonTitle { get => (string)GetValue(RibbonTitleProperty); set => SetValue(RibbonTitleProperty, value); }
        public bool MinimizeRibbonOnTabSelection { get => (bool)GetValue(MinimizeRibbonOnTabSelectionProperty); set => SetValue(MinimizeRibbonOnTabSelectionProperty, value); }
    }

    [ContentProperty("Items")]
    public class RibbonTab : TabItem
    {
        public RibbonTab()
        {
            var panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            _groups.ItemsPanel = new ItemsPanelTemplate(panel);
            Content = _groups;
        }

        private readonly ItemsControl _groups = new ItemsControl();

        /// <summary>The groups shown side by side when the tab is selected.</summary>
        public ItemCollection Items => _groups.Items;

        /// <summary>Whether the tab is the ribbon's selected tab.</summary>
        public bool IsChecked { get => IsSelected; set => IsSelected = value; }
    }

    [ContentProperty("Items")]
    public class RibbonGroup : HeaderedItemsControl
    {
        public RibbonGroup()
        {
            // Items side by side above the group's caption.
            var panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            ItemsPanel = new ItemsPanelTemplate(panel);
            var dock = new FrameworkElementFactory(typeof(DockPanel));
            var caption = new FrameworkElementFactory(typeof(ContentPresenter));
            caption.SetValue(ContentPresenter.ContentSourceProperty, "Header");
            caption.SetValue(DockPanel.DockProperty, Dock.Bottom);
            caption.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
            dock.AppendChild(caption);
            dock.AppendChild(new FrameworkElementFactory(typeof(ItemsPresenter)));
            Template = new ControlTemplate(typeof(RibbonGroup)) { VisualTree = dock };
        }
    }

    public enum SizeForm
    {
        Large,
        Small,
    }

    public class RibbonButton : Button
    {
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(string), typeof(RibbonButton));
        public static readonly DependencyProperty ButtonSizeProperty = DependencyProperty.Register("ButtonSize", typeof(SizeForm), typeof(RibbonButton));
        public static readonly DependencyProperty SmallIconProperty = DependencyProperty.Register("SmallIcon", typeof(ImageSource), typeof(RibbonButton));
        public static readonly DependencyProperty LargeIconProperty = DependencyProperty.Register("LargeIcon", typeof(ImageSource), typeof(RibbonButton));
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(RibbonButton));

        public string Label { get => (string)GetValue(LabelProperty); set => SetValue(LabelProperty, value); }
        public SizeForm ButtonSize { get => (SizeForm)GetValue(ButtonSizeProperty); set => SetValue(ButtonSizeProperty, value); }
        public ImageSource SmallIcon { get => (ImageSource)GetValue(SmallIconProperty); set => SetValue(SmallIconProperty, value); }
        public ImageSource LargeIcon { get => (ImageSource)GetValue(LargeIconProperty); set => SetValue(LargeIconProperty, value); }
        /// <summary>Toggle state of the button, shown by a highlighted border.</summary>
        public bool IsSelected { get => (bool)GetValue(IsSelectedProperty); set => SetValue(IsSelectedProperty, value); }

        protected override void OnInitialized(System.EventArgs e)
        {
            base.OnInitialized(e);
            if (Content != null) return;
            // Without content of its own the button shows its icon above (large) or beside (small)
            // its label.
            var panel = new StackPanel { Orientation = ButtonSize == SizeForm.Large ? Orientation.Vertical : Orientation.Horizontal };
            var image = new Image { Height = ButtonSize == SizeForm.Large ? 32 : 16 };
            image.SetBinding(Image.SourceProperty, new Binding(ButtonSize == SizeForm.Large ? "LargeIcon" : "SmallIcon") { Source = this });
            var text = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center };
            text.SetBinding(TextBlock.TextProperty, new Binding("Label") { Source = this });
            panel.Children.Add(image);
            panel.Children.Add(text);
            Content = panel;
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == IsSelectedProperty)
                BorderThickness = new Thickness(IsSelected ? 2 : 1);
        }
    }

    /// <summary>A ribbon button whose click also drops down the buttons it holds.</summary>
    [ContentProperty("Items")]
    public class RibbonSplitButton : RibbonButton
    {
        private readonly ContextMenu _menu = new ContextMenu();

        public ItemCollection Items => _menu.Items;

        protected override void OnClick()
        {
            base.OnClick();
            // Every click both runs the button and opens the menu, unlike Syncfusion's split
            // button, where only its arrow part drops the menu down.
            if (_menu.Items.Count > 0) DropDownButton.OpenBelow(_menu, this);
        }
    }

    public class RibbonBar : ToolBar
    {
    }
}
