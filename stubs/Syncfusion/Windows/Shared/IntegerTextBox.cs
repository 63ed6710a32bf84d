// Stand-in for the Syncfusion WPF control library: a text box that accepts whole numbers within MinValue..MaxValue.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Syncfusion.Windows.Shared
{
    /// <summary>
    /// There is no stepping here, whereas Syncfusion's IntegerTextBox also raises or lowers its
    /// value with the Up and Down keys and the mouse wheel.
    /// </summary>
    public class IntegerTextBox : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(long?), typeof(IntegerTextBox),
            new FrameworkPropertyMetadata(0L, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((IntegerTextBox)d).ShowValue()));
        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register("MinValue", typeof(long), typeof(IntegerTextBox), new PropertyMetadata(long.MinValue));
        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register("MaxValue", typeof(long), typeof(IntegerTextBox), new PropertyMetadata(long.MaxValue));
        public static readonly DependencyProperty MinValueOnExceedMinDigitProperty = DependencyProperty.Register("MinValueOnExceedMinDigit", typeof(bool), typeof(IntegerTextBox), new PropertyMetadata(false));
        public static readonly DependencyProperty MaxValueOnExceedMaxDigitProperty = DependencyProperty.Register("MaxValueOnExceedMaxDigit", typeof(bool), typeof(IntegerTextBox), new PropertyMetadata(false));

        public IntegerTextBox()
        {
            ShowValue();
        }

        public long? Value { get => (long?)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public long MinValue { get => (long)GetValue(MinValueProperty); set => SetValue(MinValueProperty, value); }
        public long MaxValue { get => (long)GetValue(MaxValueProperty); set => SetValue(MaxValueProperty, value); }
        public bool MinValueOnExceedMinDigit { get => (bool)GetValue(MinValueOnExceedMinDigitProperty); set => SetValue(MinValueOnExceedMinDigitProperty, value); }
        public bool MaxValueOnExceedMaxDigit { get => (bool)GetValue(MaxValueOnExceedMaxDigitProperty); set => SetValue(MaxValueOnExceedMaxDigitProperty, value); }

        private void ShowValue()
        {
            string text = Value?.ToString(CultureInfo.CurrentCulture) ?? "";
            if (Text != text) Text = text;
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            // Only digits and a leading minus sign can be typed.
            foreach (char c in e.Text)
                if (!char.IsDigit(c) && !(c == '-' && CaretIndex == 0 && MinValue < 0)) e.Handled = true;
            base.OnPreviewTextInput(e);
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (string.IsNullOrEmpty(Text) || Text == "-") return;
            if (!long.TryParse(Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out long v)) { ShowValue(); return; }
            // A typed value past a bound is replaced by that bound when the matching flag is set.
            if (v > MaxValue && MaxValueOnExceedMaxDigit) v = MaxValue;
            if (v < MinValue && MinValueOnExceedMinDigit) v = MinValue;
            if (v <= MaxValue && v >= MinValue) Value = v;
            ShowValue();
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            ShowValue();
            base.OnLostKeyboardFocus(e);
        }
    }
}
