// Stand-in for the Syncfusion WPF control library: menu items and buttons that drop down their context menu.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Syncfusion.Windows.Tools.Controls
{
    public class MenuItem : System.Windows.Controls.MenuItem
    {
        public static readonly DependencyProperty ImageHeightProperty = DependencyProperty.Register("ImageHeight", typeof(double), typeof(MenuItem), new PropertyMetadata(16d));

        public double ImageHeight { get => (double)GetValue(ImageHeightProperty); set => SetValue(ImageHeightProperty, value); }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if ((e.Property == ImageHeightProperty || e.Property == IconProperty) && Icon is FrameworkElement icon)
                icon.Height = ImageHeight;
        }
    }

    public class MenuItemAdv : System.Windows.Controls.MenuItem
    {
        public static readonly DependencyProperty ImageSizeProperty = DependencyProperty.Register("ImageSize", typeof(Size), typeof(MenuItemAdv), new PropertyMetadata(new Size(16, 16)));

        public Size ImageSize { get => (Size)GetValue(ImageSizeProperty); set => SetValue(ImageSizeProperty, value); }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if ((e.Property == ImageSizeProperty || e.Property == IconProperty) && Icon is FrameworkElement icon)
            {
                icon.Width = ImageSize.Width;
                icon.Height = ImageSize.Height;
            }
        }
    }

    /// <summary>A button whose click opens its context menu below it.</summary>
    public class DropDownButton : Button
    {
        protected override void OnClick()
        {
            base.OnClick();
            if (ContextMenu != null) OpenBelow(ContextMenu, this);
        }

        /// <summary>Opens the menu just below the button.</summary>
        internal static void OpenBelow(ContextMenu menu, UIElement button)
        {
            menu.PlacementTarget = button;
            menu.Placement = PlacementMode.Bottom;
            menu.IsOpen = true;
        }
    }
}
