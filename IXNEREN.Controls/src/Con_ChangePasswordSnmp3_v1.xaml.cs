/*
 * A user control with text box handlers that keep input within the range U+0000 to U+00FF. Typed
 * text outside that range is refused before it arrives. Text that still contains such characters
 * after a change is re-encoded and written back, with the caret kept at the same distance from the
 * end. The control also exposes an IsValidationEnabled dependency property, true by default.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_ChangePasswordSnmp3_v1.xaml
    /// </summary>
    public partial class Con_ChangePasswordSnmp3_v1 : UserControl
    {
        /// <summary>
        /// Both handlers wrap this in ^...*$, so the whole string must consist of this class; an
        /// empty pattern makes them return without checking.
        /// </summary>
        private readonly string _regexAllowedASCIIExtChars = "[\\u0000-\\u00FF]";

        public bool IsValidationEnabled
        {
            get { return (bool)GetValue(IsValidationEnabledProperty); }
            set { SetValue(IsValidationEnabledProperty, value); }
        }

        public static readonly DependencyProperty IsValidationEnabledProperty = DependencyProperty.Register
        (
            "IsValidationEnabled",
            typeof(bool),
            typeof(Con_ChangePasswordSnmp3_v1),
            new PropertyMetadata(true)
        );

        public Con_ChangePasswordSnmp3_v1()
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

                // Do not match ASCII chars
                if (!Regex.IsMatch(e.Text, string.Format("^{0}*$", _regexAllowedASCIIExtChars)))
                {
                    // Marking the event handled drops the typed text, so a Cyrillic letter is
                    // refused while a Latin-1 letter such as é passes.
                    e.Handled = true;
                }
            }
            catch
            {
            }
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(_regexAllowedASCIIExtChars))
                {
                    return;
                }

                // Ask whether it still does not match ASCII chars
                if (!Regex.IsMatch((sender as TextBox).Text, string.Format("^{0}*$", _regexAllowedASCIIExtChars)))
                {
                    // The caret is measured from the end, e.g. text length 10 with the caret at 4
                    // gives 6, so it lands 6 characters before the new end even if re-encoding
                    // changes the length.
                    int selectionPosition = (sender as TextBox).Text.Length - (sender as TextBox).SelectionStart;
                    byte[] iso = Encoding.GetEncoding("ISO-8859-8").GetBytes((sender as TextBox).Text);     //  ISO-8859-8 ili UTF-8
                    (sender as TextBox).Text = Encoding.UTF8.GetString(iso);
                    (sender as TextBox).SelectionStart = (sender as TextBox).Text.Length - selectionPosition;
                }
            }
            catch
            {
            }
        }
    }
}
