/*
 * A minutes-and-seconds entry control that binds to itself and keeps its time within configurable
 * minimum and maximum bounds. Both parts are stored as strings. Each bound setter calls
 * ValidateTime, and so do the Minutes and Seconds setters when the value changes. ValidateTime
 * parses both parts and writes back the clamped or normalized values through those same setters.
 * RebootDelayInSeconds converts between the two parts and a total in seconds. The key and focus
 * handlers move focus between the two boxes and, through a shared flag, select the text when focus
 * arrives by Tab.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_CustomTimeInput.xaml
    /// </summary>
    public partial class Con_CustomTimeInput : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Set when focus moves by Tab, and read and cleared by TextBox_GotFocus, which then
        /// selects all text in the box that gained focus.
        /// </summary>
        private bool _isKeyboardFocusChange = false;
        private int _minMinutes;
        private int _minSeconds;
        private int _maxMinutes;
        private int _maxSeconds;
        private bool _isBorderVisible;
        private bool _showIndeterminate;
        private string _minutes;
        private string _seconds;
        /// <summary>
        /// Each bound setter revalidates at once, so the current time is clamped against whatever
        /// bounds are set at that moment.
        /// </summary>
        public int MinMinutes
        {
            get
            {
                return _minMinutes;
            }
            set
            {
                _minMinutes = value;
                DoPropertyChanged(nameof(MinMinutes));
                ValidateTime();
            }
        }

        public int MinSeconds
        {
            get
            {
                return _minSeconds;
            }
            set
            {
                _minSeconds = value;
                DoPropertyChanged(nameof(MinSeconds));
                ValidateTime();
            }
        }

        /// <summary>
        /// Because the time is clamped on every change, bounds should be set before the time: while
        /// the maximum is still the default 0:00, any entered time is reduced to 0:00.
        /// </summary>
        public int MaxMinutes
        {
            get
            {
                return _maxMinutes;
            }
            set
            {
                _maxMinutes = value;
                DoPropertyChanged(nameof(MaxMinutes));
                ValidateTime();
            }
        }
        public int MaxSeconds
        {
            get
            {
                return _maxSeconds;
            }
            set
            {
                _maxSeconds = value;
                DoPropertyChanged(nameof(MaxSeconds));
                ValidateTime();
            }
        }

        /// <summary>
        /// Defines if border can be visible, or not
        /// </summary>
        public bool IsBorderVisible
        {
            get
            {
                return _isBorderVisible;
            }
            set
            {
                _isBorderVisible = value;
                // Thickness and padding swap, so the content keeps the same one-unit offset
                // whether or not the border is drawn.
                TimeControlBorder.BorderThickness = _isBorderVisible ? _thicknessOne : _thicknessZero;
                TimeControlBorder.Padding = _isBorderVisible ? _thicknessZero : _thicknessOne;
                DoPropertyChanged(nameof(IsBorderVisible));
            }
        }

        /// <summary>
        /// Used when multiple controls are used for entering delay times, or for selecting
        /// </summary>
        public bool ShowIndeterminate
        {
            get
            {
                return _showIndeterminate;
            }
            set
            {
                _showIndeterminate = value;
                DoPropertyChanged(nameof(ShowIndeterminate));
            }
        }

        /// <summary>
        /// Represents how many minutes are going to be entered
        /// </summary>
        public string Minutes
        {
            get
            {
                // While indeterminate, both getters show "-", but the stored values are kept and
                // still used by RebootDelayInSeconds and ValidateTime.
                return _showIndeterminate ? "-" : _minutes;
            }
            set
            {
                if (_minutes != value)
                {
                    _minutes = value;
                    DoPropertyChanged(nameof(Minutes));
                    ValidateTime();
                }
            }
        }


        /// <summary>
        /// Represents how many seconds are going to be entered
        /// </summary>
        public string Seconds
        {
            get
            {
                return _showIndeterminate ? "-" : _seconds.PadLeft(2, '0');
            }
            set
            {
                // Seconds are stored padded to two digits, e.g. "5" becomes "05"; the comparison
                // uses the padded form, so setting "5" over "05" raises no change. A null value
                // throws here.
                string formatedValue = value.PadLeft(2, '0');
                if (_seconds != formatedValue)
                {
                    _seconds = formatedValue;
                    DoPropertyChanged(nameof(Seconds));
                    ValidateTime();
                }
            }
        }

        /// <summary>
        /// Calculates the delay in seconds and vice versa
        /// </summary>
        public int RebootDelayInSeconds
        {
            get
            {
                // Reads the stored fields, so the indeterminate "-" never reaches int.Parse, e.g.
                // 2 and "05" give 125; non-numeric text throws.
                return int.Parse(_minutes) * 60 + int.Parse(_seconds);
            }
            set
            {
                // The whole time is clamped, as in ValidateTime, e.g. with a maximum of 5:30, 100
                // gives 1:40 and 430 gives 5:30.
                var tempSeconds = Math.Min(Math.Max(value, MinMinutes * 60 + MinSeconds), MaxMinutes * 60 + MaxSeconds);

                // For example, 125 gives "2" and "05"; Minutes is revalidated against the old
                // seconds first, and the Seconds assignment then settles the final value.
                Minutes = (tempSeconds / 60).ToString();
                Seconds = (tempSeconds % 60).ToString();
            }
        }

        public Con_CustomTimeInput()
        {
            InitializeComponent();
            // Binding sources that are not given explicitly resolve against this control's own
            // properties.
            DataContext = this;
            // With default zero bounds this leaves "0" and "00".
            Minutes = MinMinutes.ToString();
            Seconds = MinSeconds.ToString();
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Each typed chunk must parse as an integer, so a digit passes while a letter, a space
            // or a lone '-' is refused.
            e.Handled = !IsNumeric(e.Text);
        }

        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            ValidateTime();
            // The total is announced only here, because the Minutes and Seconds setters do not
            // raise a change for RebootDelayInSeconds.
            DoPropertyChanged(nameof(RebootDelayInSeconds));
        }

        private void MinutesTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Tab without Shift goes from minutes to seconds and sets the flag so the seconds text
            // is selected; Shift+Tab is left to normal navigation.
            if (e.Key == Key.Tab && !e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                _isKeyboardFocusChange = true;
                e.Handled = true;
                SecondsTextBox.Focus();
            }
            else if (e.Key == Key.Right)
            {
                var captionTextBox = sender as TextBox;
                // Right arrow jumps only when the caret is already at the end of the minutes text;
                // the flag stays clear, so nothing is selected.
                if (captionTextBox != null && captionTextBox.CaretIndex == captionTextBox.Text.Length)
                {
                    e.Handled = true;
                    SecondsTextBox.Focus();
                }
            }
        }

        private void SecondsTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab && e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                _isKeyboardFocusChange = true;
                e.Handled = true;
                MinutesTextBox.Focus();
            }
            else if (e.Key == Key.Left)
            {
                var captionTextBox = sender as TextBox;
                // Left arrow jumps back only from caret position 0, mirroring the Right-arrow rule
                // in the minutes box.
                if (captionTextBox != null && captionTextBox.CaretIndex == 0)
                {
                    e.Handled = true;
                    MinutesTextBox.Focus();
                }
            }
        }

        private void TextBox_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // This catches Tab focus arriving from outside the control, which the two
            // PreviewKeyDown handlers do not see.
            if (Keyboard.IsKeyDown(Key.Tab))
            {
                _isKeyboardFocusChange = true;
            }
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            var captionTextBox = sender as TextBox;
            // Focus gained by mouse leaves the flag clear, so the caret stays where the user
            // clicked.
            if (captionTextBox != null && _isKeyboardFocusChange)
            {
                _isKeyboardFocusChange = false;
                e.Handled = true;
                captionTextBox.SelectAll();
            }
        }

        /// <summary>
        /// Keeps the entered time within the minimum and maximum limits
        /// </summary>
        public void ValidateTime()
        {
            int tempMinutes, tempSeconds;
            // Text that does not parse, e.g. an empty box, resets both parts to the minimum.
            if (int.TryParse(_minutes, out tempMinutes) && int.TryParse(_seconds, out tempSeconds))
            {
                // Minutes are compared first and seconds only when minutes are equal, e.g. with a
                // maximum of 5:30 both 5:45 and 6:00 become 5:30; seconds above 59 are not carried
                // into minutes.
                if (tempMinutes > MaxMinutes || (tempMinutes == MaxMinutes && tempSeconds > MaxSeconds))
                {
                    Minutes = MaxMinutes.ToString();
                    Seconds = MaxSeconds.ToString();
                }
                else if (tempMinutes < MinMinutes || (tempMinutes == MinMinutes && tempSeconds < MinSeconds))
                {
                    Minutes = MinMinutes.ToString();
                    Seconds = MinSeconds.ToString();
                }
                else
                {
                    // Writing back the parsed numbers normalizes the text, e.g. "007" becomes "7";
                    // these setters revalidate only when the text changes, which ends the
                    // recursion.
                    Minutes = tempMinutes.ToString();
                    Seconds = tempSeconds.ToString();
                }
            }
            else
            {
                Minutes = MinMinutes.ToString();
                Seconds = MinSeconds.ToString();
            }
        }

        /// <summary>
        /// Helper for the text input check
        /// </summary>
        /// <param name="text">text to determine whether is numeric char or not</param>
        public bool IsNumeric(string text)
        {
            int num;
            return int.TryParse(text, out num);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invokes all PropertyChanged handlers
        /// </summary>
        /// <param name="propertyName">name of raised property</param>
        public void DoPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Shared by all instances and used by IsBorderVisible to switch between border and
        /// padding.
        /// </summary>
        private static Thickness _thicknessZero = new Thickness(0);
        private static Thickness _thicknessOne = new Thickness(1);
    }
}
