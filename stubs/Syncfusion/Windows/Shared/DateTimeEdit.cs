// Stand-in for the Syncfusion WPF control library: a text box editing a date and time.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Syncfusion.Windows.Shared
{
    public class DateTimeEdit : TextBox
    {
        public static readonly DependencyProperty DateTimeProperty = DependencyProperty.Register("DateTime", typeof(DateTime?), typeof(DateTimeEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((DateTimeEdit)d).ShowValue()));

        public DateTime? DateTime { get => (DateTime?)GetValue(DateTimeProperty); set => SetValue(DateTimeProperty, value); }

        private void ShowValue()
        {
            // The text always uses the culture's general date and time format, whereas
            // Syncfusion's DateTimeEdit formats by its Pattern setting.
            Text = DateTime?.ToString("G", CultureInfo.CurrentCulture) ?? "";
        }

        private void Commit()
        {
            if (IsReadOnly) return;
            if (System.DateTime.TryParse(Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime v)) DateTime = v;
            ShowValue();
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Return) Commit();
            base.OnPreviewKeyDown(e);
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            Commit();
            base.OnLostKeyboardFocus(e);
        }
    }
}
