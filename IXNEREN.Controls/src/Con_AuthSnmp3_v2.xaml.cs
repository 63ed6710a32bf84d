/*
 * Limits this form's text boxes to characters U+0000 to U+00FF. Typed text is checked in
 * PreviewTextInput before insertion, and text set another way, such as a paste, is re-encoded in
 * TextChanged. Both share one pattern field, and every exception is caught and dropped.
 */
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_AuthSnmp3_v2.xaml
    /// </summary>
    public partial class Con_AuthSnmp3_v2 : UserControl
    {
        public static readonly DependencyProperty IsValidationEnabledProperty =
            DependencyProperty.Register("IsValidationEnabled", typeof(bool), typeof(Con_AuthSnmp3_v2), new PropertyMetadata(true));

        /// <summary>
        /// The handlers anchor this class as ^class*$, so any single character above U+00FF makes
        /// the whole text fail.
        /// </summary>
        private readonly string _regexAllowedASCIIExtChars = @"[\u0000-\u00FF]";

        public bool IsValidationEnabled
        {
            get { return (bool)GetValue(IsValidationEnabledProperty); }
            set { SetValue(IsValidationEnabledProperty, value); }
        }

        public Con_AuthSnmp3_v2()
        {
            InitializeComponent();
        }
        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(_regexAllowedASCIIExtChars))
                {
                    return;
                }
                if (!Regex.IsMatch(e.Text, string.Format("^{0}*$", _regexAllowedASCIIExtChars)))
                {
                    // Handled stops the typed text from being inserted, and the box keeps its
                    // previous content.
                    e.Handled = true;
                }
            }
            catch
            {
            }
        }

        // Manages copy/paste keys
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(_regexAllowedASCIIExtChars))
                {
                    return;
                }
                if (!Regex.IsMatch((sender as TextBox).Text, string.Format("^{0}*$", _regexAllowedASCIIExtChars)))
                {
                    // This keeps the caret the same distance from the end. With text length 12 and
                    // caret 5 this gives 7; a rebuilt length of 9 puts the caret at 2.
                    int oldLength = (sender as TextBox).Text.Length - (sender as TextBox).SelectionStart;
                    byte[] converted = Encoding.GetEncoding("ISO-8859-8").GetBytes((sender as TextBox).Text);
                    (sender as TextBox).Text = Encoding.UTF8.GetString(converted);
                    (sender as TextBox).SelectionStart = (sender as TextBox).Text.Length - oldLength;
                }
            }
            catch
            {
            }
        }
    }
}
