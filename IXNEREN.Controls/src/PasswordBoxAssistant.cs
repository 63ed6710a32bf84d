using System.Windows;
using System.Windows.Controls;

namespace IXNEREN.Controls
{
    /// <summary>
    /// PasswordBox.Password is no dependency property, so it cannot be bound. BoundPassword is an
    /// attached property that can: it is written into the box when the source changes, and what is
    /// typed into the box is written back to it.
    /// </summary>
    public static class PasswordBoxAssistant
    {
        /// <summary>
        /// The default is null, so that binding even an empty password counts as a change and
        /// hooks the box up.
        /// </summary>
        public static readonly DependencyProperty BoundPasswordProperty =
            DependencyProperty.RegisterAttached("BoundPassword", typeof(string), typeof(PasswordBoxAssistant),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnBoundPasswordChanged));

        /// <summary>
        /// Set on a box while its own typing is written back, so that write does not reset the box.
        /// </summary>
        private static readonly DependencyProperty UpdatingPasswordProperty =
            DependencyProperty.RegisterAttached("UpdatingPassword", typeof(bool), typeof(PasswordBoxAssistant), new PropertyMetadata(false));

        public static string GetBoundPassword(DependencyObject d)
        {
            return (string)d.GetValue(BoundPasswordProperty);
        }

        public static void SetBoundPassword(DependencyObject d, string value)
        {
            d.SetValue(BoundPasswordProperty, value);
        }

        private static void OnBoundPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is PasswordBox box))
                return;

            // Subscribed once per box: removing first keeps a second subscription from being added.
            box.PasswordChanged -= HandlePasswordChanged;
            if (!(bool)box.GetValue(UpdatingPasswordProperty))
                box.Password = (string)e.NewValue ?? string.Empty;
            box.PasswordChanged += HandlePasswordChanged;
        }

        private static void HandlePasswordChanged(object sender, RoutedEventArgs e)
        {
            var box = (PasswordBox)sender;
            box.SetValue(UpdatingPasswordProperty, true);
            SetBoundPassword(box, box.Password);
            box.SetValue(UpdatingPasswordProperty, false);
        }
    }
}
