// Stand-in for the Syncfusion WPF control library: a numeric text box stepped by Step with the arrow keys and the mouse wheel.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Syncfusion.Windows.Shared
{
    /// <summary>
    /// This is a bare text box with no spin buttons, so stepping comes only from the Up and Down
    /// keys and the mouse wheel, whereas Syncfusion's UpDown also shows up and down buttons that
    /// step the value.
    /// </summary>
    public class UpDown : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double?), typeof(UpDown),
            new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((UpDown)d).OnValueChanged(e), (d, v) => ((UpDown)d).Coerce((double?)v)));
        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register("MinValue", typeof(double), typeof(UpDown),
            new PropertyMetadata(double.MinValue, (d, e) => ((UpDown)d).OnLimitChanged(e, ((UpDown)d).MinValueChanged)));
        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register("MaxValue", typeof(double), typeof(UpDown),
            new PropertyMetadata(double.MaxValue, (d, e) => ((UpDown)d).OnLimitChanged(e, ((UpDown)d).MaxValueChanged)));
        public static readonly DependencyProperty StepProperty = DependencyProperty.Register("Step", typeof(double), typeof(UpDown), new PropertyMetadata(1d));
        public static readonly DependencyProperty NumberDecimalDigitsProperty = DependencyProperty.Register("NumberDecimalDigits", typeof(int), typeof(UpDown),
            new PropertyMetadata(0, (d, e) => ((UpDown)d).ShowValue()));

        public event PropertyChangedCallback ValueChanged;
        public event PropertyChangedCallback MinValueChanged;
        public event PropertyChangedCallback MaxValueChanged;

        public UpDown()
        {
            ShowValue();
        }

        public double? Value { get => (double?)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public double MinValue { get => (double)GetValue(MinValueProperty); set => SetValue(MinValueProperty, value); }
        public double MaxValue { get => (double)GetValue(MaxValueProperty); set => SetValue(MaxValueProperty, value); }
        public double Step { get => (double)GetValue(StepProperty); set => SetValue(StepProperty, value); }
        public int NumberDecimalDigits { get => (int)GetValue(NumberDecimalDigitsProperty); set => SetValue(NumberDecimalDigitsProperty, value); }

        private object Coerce(double? v) => v == null ? null : (object)Math.Max(MinValue, Math.Min(MaxValue, v.Value));

        private void OnValueChanged(DependencyPropertyChangedEventArgs e)
        {
            ShowValue();
            ValueChanged?.Invoke(this, e);
        }

        private void OnLimitChanged(DependencyPropertyChangedEventArgs e, PropertyChangedCallback handler)
        {
            CoerceValue(ValueProperty);
            handler?.Invoke(this, e);
        }

        private void ShowValue()
        {
            Text = Value?.ToString("F" + NumberDecimalDigits, CultureInfo.CurrentCulture) ?? "";
        }

        private void Commit()
        {
            if (string.IsNullOrWhiteSpace(Text)) Value = null;
            else if (double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out double v)) Value = v;
            ShowValue();
        }

        private void StepBy(int sign)
        {
            Commit();
            Value = (Value ?? 0) + sign * Step;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Up || e.Key == Key.Down) { StepBy(e.Key == Key.Up ? 1 : -1); e.Handled = true; }
            else if (e.Key == Key.Return) Commit();
            base.OnPreviewKeyDown(e);
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            if (IsKeyboardFocusWithin) { StepBy(Math.Sign(e.Delta)); e.Handled = true; }
            base.OnMouseWheel(e);
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            Commit();
            base.OnLostKeyboardFocus(e);
        }
    }
}
