/*
 * Filters typing in a text box against two regular expressions read from a VM_StringVal data
 * context. RegexAllowedChars is a pattern each single character must match, and ValidationRegex is
 * a pattern the whole text must match. Typed text and the space key are checked before insertion,
 * using the text that would result. Any change that still gets through is repaired in TextChanged,
 * either by dropping disallowed characters or by undoing the edit. When either pattern is null or
 * empty, its check is skipped.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using IXNEREN.Share;

namespace IXNEREN.Controls
{
    
	public partial class Con_StringVal : UserControl
	{
        public Con_StringVal()
        {
            this.InitializeComponent();

        }

        /// <summary>
        /// Null when the DataContext is not a VM_StringVal. The two text handlers then throw on
        /// access, and their empty catch lets the input through unchecked.
        /// </summary>
        private VM_StringVal vm
        {
            get
            {
                if (DataContext is VM_StringVal)
                {
                    return DataContext as VM_StringVal;
                }
                return null;
            }
        }

        /// <summary>
        /// Builds the text as it would read after newText replaces the current selection. For
        /// example, "12345" with selection start 1, length 2 and newText "9" becomes "145" and then
        /// "1945".
        /// </summary>
        private string GetProposedText(TextBox textBox, string newText)
        {
            string text = textBox.Text;
            int selectionStart = textBox.SelectionStart;
            int selectionLength = textBox.SelectionLength;
            return text.Remove(selectionStart, selectionLength).Insert(selectionStart, newText);
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                // The allowed-characters pattern is wrapped as ^pattern*$, so "[0-9]" becomes
                // "^[0-9]*$" and every typed character must match it.
                if (!string.IsNullOrEmpty(vm.RegexAllowedChars))
                {
                    if (!Regex.IsMatch(e.Text,string.Format(@"^{0}*$",vm.RegexAllowedChars)))
                    {
                        e.Handled = true;
                    }
                }
                if (!string.IsNullOrEmpty(vm.ValidationRegex))
                {
                    TextBox tb = sender as TextBox;
                    // Handled blocks this keystroke when the resulting text would fail
                    // ValidationRegex.
                    if (!Regex.IsMatch(GetProposedText(tb, e.Text), vm.ValidationRegex)) e.Handled = true;
                }
            }
            catch { }
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(vm.RegexAllowedChars))
                {
                    TextBox tb = sender as TextBox;
                    if (!Regex.IsMatch(tb.Text, string.Format(@"^{0}*$", vm.RegexAllowedChars)))
                    {
                        // textLen counts the characters after the caret, so the caret can be put
                        // back at the same distance from the end. With "ab#cd", the caret at 3 and
                        // "#" disallowed, textLen is 2 and the filtered "abcd" gets caret 4 - 2 =
                        // 2.
                        int textLen = tb.Text.Length - tb.SelectionStart;
                        // The text is turned into ISO-8859-8 bytes and read back as UTF-8, and
                        // that result is written to the box before filtering.
                        byte[] bytes = Encoding.GetEncoding("ISO-8859-8").GetBytes(tb.Text);
                        tb.Text = Encoding.UTF8.GetString(bytes);
                        string text = tb.Text;

                        // Each character is tested on its own against the unanchored
                        // allowed-characters pattern, and only the matching ones are kept.
                        string after_text = new string(text.Where(c => Regex.IsMatch(c.ToString(), vm.RegexAllowedChars)).ToArray());

                        if (after_text != text)
                            tb.Text = after_text;

                        tb.CaretIndex = tb.Text.Length - textLen;
                    }
                }

                if (!string.IsNullOrEmpty(vm.ValidationRegex))
                {
                    TextBox tb = sender as TextBox;
                    if (!Regex.IsMatch(tb.Text, vm.ValidationRegex))
                    {
                        // The undo is queued on the dispatcher so it runs after the current text
                        // change has finished, reverting this edit.
                        this.Dispatcher.BeginInvoke(new Action(() => { tb.Undo(); }));

                    }
                }
            }
            catch { }
        }

        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // if space pressed, check preview string and all handler to edit/disable input 
            if (e.Key == Key.Space)
            {
                // if space pressed, check preview string and all handler to edit - disable input 
                if (!string.IsNullOrEmpty(vm.RegexAllowedChars))
                {
                    // A space keystroke gets the same two checks as typed text, with a single
                    // space as the inserted text. This first test asks whether a space is an
                    // allowed character.
                    if (!Regex.IsMatch(" ", string.Format(@"^{0}*$", vm.RegexAllowedChars)))
                    {
                        e.Handled = true;
                    }
                }
                if (!string.IsNullOrEmpty(vm.ValidationRegex))
                {
                    TextBox tb = sender as TextBox;
                    if (!Regex.IsMatch(GetProposedText(tb, " "), vm.ValidationRegex)) e.Handled = true;
                }
            }
        }
    }
}
