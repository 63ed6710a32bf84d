/*
 * Asks for a single integer bound to `Value`. The text box is focused with its text selected on
 * load, so typing replaces the old value. Keystrokes other than digits and minus are rejected. OK
 * is disabled while binding validation errors exist, and Enter acts as OK when OK is enabled.
 */
using System.Windows;
using System.Windows.Controls;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Windows.Input;

namespace IXNEREN.Controls
{
    public partial class Form_EventActionValue : Syncfusion.Windows.Shared.ChromelessWindow, INotifyPropertyChanged
    {
        private int _value;
        private int errCount;

        public Form_EventActionValue()
        {
            InitializeComponent();
            DataContext = this;

            Loaded += (a, b) =>
            {
                tbValue.Focus();
                tbValue.SelectAll();
            };
        }


        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            // Typed text containing any character other than 0-9 or '-' is marked handled and not
            // inserted. For example, "a" is blocked and "-" passes. This does not control where
            // the minus sign is placed.
            Regex regex = new Regex("[^0-9-]+"); //regex that matches disallowed text
            e.Handled = regex.IsMatch(e.Text);
        }

        public int Value
        {
            get => _value;
            set
            {
                _value = value;
                OnPropertyChanged("Value");
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string pn)
        {
            PropertyChanged?.Invoke(this,
                new PropertyChangedEventArgs(pn));
        }
        #endregion

        /// <summary>
        /// `errCount` counts active validation errors: Added adds one and any other action
        /// subtracts one. For example, two errors followed by one removal leaves 1, so OK stays
        /// disabled until it reaches 0.
        /// </summary>
        private void TextBox_Error(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Added)
                errCount++;
            else
                errCount--;

            if (errCount > 0) btnOk.IsEnabled = false;
            else btnOk.IsEnabled = true;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void tbValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // Enter does nothing while validation errors keep OK disabled.
                if (btnOk.IsEnabled == true)
                {
                    OkButton_Click(this, new RoutedEventArgs());
                    this.Close();
                }
            }
        }
    }
}
