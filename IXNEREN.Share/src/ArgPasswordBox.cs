/*
 * Builds a vertical panel in code with a fixed prompt and a masked password field. Once the
 * control is loaded, it moves keyboard focus to the field so typing goes there straight away.
 * ArgProtector hosts this control in its prompt window and reads Password after that window
 * closes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IXNEREN.Share
{
    public class ArgPasswordBox : UserControl
    {
        readonly PasswordBox _passwordBox;
        /// <summary>
        /// Read-only pass-through to the inner PasswordBox, so callers can read the text but not
        /// set it.
        /// </summary>
        public string Password => _passwordBox.Password;

        public ArgPasswordBox()
        {
            WrapPanel panel = new WrapPanel
            {
                Orientation = Orientation.Vertical,
                Margin = new Thickness(20)
            };

            TextBlock prompt = new TextBlock
            {
                Text = "Enter your password:",
                Margin = new Thickness(0, 0, 0, 5),
                FontSize = 14
            };

            _passwordBox = new PasswordBox
            {
                Width = 200,
                Height = 30,
                PasswordChar = '•'
            };

            panel.Children.Add(prompt);
            panel.Children.Add(_passwordBox);
            Content = panel;

            // Focus on password box when window loads
            Loaded += (s, e) => Keyboard.Focus(_passwordBox);
        }
    }
}
