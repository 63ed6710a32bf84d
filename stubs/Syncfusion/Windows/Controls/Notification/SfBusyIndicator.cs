// Stand-in for the Syncfusion WPF control library: shows a running progress bar and a text while IsBusy is set.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Syncfusion.Windows.Controls.Notification
{
    public enum AnimationTypes
    {
        Gear,
    }

    public class SfBusyIndicator : ContentControl
    {
        public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register("IsBusy", typeof(bool), typeof(SfBusyIndicator),
            new PropertyMetadata(false, (d, e) => ((SfBusyIndicator)d)._panel.Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed));
        public static readonly DependencyProperty DisplayTextProperty = DependencyProperty.Register("DisplayText", typeof(object), typeof(SfBusyIndicator));
        public static readonly DependencyProperty AnimationTypeProperty = DependencyProperty.Register("AnimationType", typeof(AnimationTypes), typeof(SfBusyIndicator));
        public static readonly DependencyProperty EnableRotationAnimationProperty = DependencyProperty.Register("EnableRotationAnimation", typeof(bool), typeof(SfBusyIndicator));
        public static readonly DependencyProperty ViewboxWidthProperty = DependencyProperty.Register("ViewboxWidth", typeof(double), typeof(SfBusyIndicator), new PropertyMetadata(100d));
        public static readonly DependencyProperty ViewboxHeightProperty = DependencyProperty.Register("ViewboxHeight", typeof(double), typeof(SfBusyIndicator), new PropertyMetadata(20d));

        private readonly StackPanel _panel = new StackPanel { VerticalAlignment = VerticalAlignment.Center, HorizontalAlignment = HorizontalAlignment.Center, Visibility = Visibility.Collapsed };

        public SfBusyIndicator()
        {
            var bar = new ProgressBar { IsIndeterminate = true };
            bar.SetBinding(WidthProperty, new Binding("ViewboxWidth") { Source = this });
            bar.SetBinding(HeightProperty, new Binding("ViewboxHeight") { Source = this });
            var text = new ContentPresenter { HorizontalAlignment = HorizontalAlignment.Center };
            text.SetBinding(ContentPresenter.ContentProperty, new Binding("DisplayText") { Source = this });
            _panel.Children.Add(bar);
            _panel.Children.Add(text);
            Content = _panel;
        }

        public bool IsBusy { get => (bool)GetValue(IsBusyProperty); set => SetValue(IsBusyProperty, value); }
        public object DisplayText { get => GetValue(DisplayTextProperty); set => SetValue(DisplayTextProperty, value); }
        public AnimationTypes AnimationType { get => (AnimationTypes)GetValue(AnimationTypeProperty); set => SetValue(AnimationTypeProperty, value); }
        public bool EnableRotationAnimation { get => (bool)GetValue(EnableRotationAnimationProperty); set => SetValue(EnableRotationAnimationProperty, value); }
        public double ViewboxWidth { get => (double)GetValue(ViewboxWidthProperty); set => SetValue(ViewboxWidthProperty, value); }
        public double ViewboxHeight { get => (double)GetValue(ViewboxHeightProperty); set => SetValue(ViewboxHeightProperty, value); }
    }
}
