/*
 * Keeps a PasswordBox and a TextBox in step with the bindable Password property. Only one of the
 * two is visible at a time, chosen by IsPasswordVisible. Every edit, from either child or from a
 * binding, runs under the shared _isPasswordChanging flag, so writing the value into the other
 * controls does not re-enter the handlers. User edits pass through PasswordValueCanBeChanged and
 * are rolled back to the last accepted Password when rejected. When the control is read-only and
 * wrapping, the control's height is adjusted to the number of text lines.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using IXNEREN.Share;
using IXNEREN.Projects;
using IXNEREN.Devices;
using Syncfusion.UI.Xaml.Grid;

namespace IXNEREN.Controls;

public partial class Con_ToggleablePasswordBox : UserControl
{
    /// <summary>
    /// Re-entrancy guard shared by the property callback and both child handlers: while it is true,
    /// the change events raised by copying the value between controls return without doing
    /// anything.
    /// </summary>
    private bool _isPasswordChanging;
    // Dependency Properties

    public static readonly DependencyProperty PasswordProperty =
        DependencyProperty.Register("Password", typeof(string), typeof(Con_ToggleablePasswordBox), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnPasswordPropertyChanged));

    public static readonly DependencyProperty IsPasswordVisibleProperty =
        DependencyProperty.Register("IsPasswordVisible", typeof(bool), typeof(Con_ToggleablePasswordBox), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsPasswordVisibleChanged));


    public static readonly DependencyProperty IsToggleButtonVisibleProperty =
    DependencyProperty.Register("IsToggleButtonVisible", typeof(bool), typeof(Con_ToggleablePasswordBox), new FrameworkPropertyMetadata(true));

    public static readonly DependencyProperty IsPasswordReadonlyProperty =
    DependencyProperty.Register("IsPasswordReadonly", typeof(bool), typeof(Con_ToggleablePasswordBox), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsPasswordBoxReadonlyChanged));

    public static readonly DependencyProperty PasswordWrappingProperty =
    DependencyProperty.Register("PasswordWrapping", typeof(TextWrapping), typeof(Con_ToggleablePasswordBox), new FrameworkPropertyMetadata(TextWrapping.NoWrap, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    public static readonly DependencyProperty MinLengthProperty =
    DependencyProperty.Register("MinLength", typeof(int), typeof(Con_ToggleablePasswordBox), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    public static readonly DependencyProperty MaxLengthProperty =
    DependencyProperty.Register("MaxLength", typeof(int), typeof(Con_ToggleablePasswordBox), new FrameworkPropertyMetadata(int.MaxValue, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    public static readonly DependencyProperty RegexAllowedCharactersProperty =
    DependencyProperty.Register("RegexAllowedCharacters", typeof(System.Text.RegularExpressions.Regex), typeof(Con_ToggleablePasswordBox), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    public static readonly DependencyProperty PasswordBoxBackgroundProperty =
    DependencyProperty.Register("PasswordBoxBackground", typeof(System.Windows.Media.Brush), typeof(Con_ToggleablePasswordBox), new FrameworkPropertyMetadata(System.Windows.Media.Brushes.Transparent, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    /// <summary>
    /// Die Property, die den Passwort-Wert darstellt.
    /// </summary>
    public string Password
    {
        get { return (string)GetValue(PasswordProperty); }
        set { SetValue(PasswordProperty, value); }
    }

    /// <summary>
    /// Die Property, die darstellt, ob das Passwort sichtbar ist.
    /// </summary>
    public bool IsPasswordVisible
    {
        get { return (bool)GetValue(IsPasswordVisibleProperty); }
        set { SetValue(IsPasswordVisibleProperty, value); }
    }

    public bool IsToggleButtonVisible
    {
        get { return (bool)GetValue(IsToggleButtonVisibleProperty); }
        set { SetValue(IsToggleButtonVisibleProperty, value); }
    }

    public bool IsPasswordReadonly
    {
        get { return (bool)GetValue(IsPasswordReadonlyProperty); }
        set { SetValue(IsPasswordReadonlyProperty, value); }
    }
    public TextWrapping PasswordWrapping
    {
        get { return (TextWrapping)GetValue(PasswordWrappingProperty); }
        set { SetValue(PasswordWrappingProperty, value); }
    }

    public int MinLength
    {
        get { return (int)GetValue(MinLengthProperty); }
        set { SetValue(MinLengthProperty, value); }
    }

    public int MaxLength
    {
        get { return (int)GetValue(MaxLengthProperty); }
        set { SetValue(MaxLengthProperty, value); }
    }
    public System.Text.RegularExpressions.Regex RegexAllowedCharacters
    {
        get { return (System.Text.RegularExpressions.Regex)GetValue(RegexAllowedCharactersProperty); }
        set { SetValue(RegexAllowedCharactersProperty, value); }
    }

    public System.Windows.Media.Brush PasswordBoxBackground
    {
        get { return (System.Windows.Media.Brush)GetValue(PasswordBoxBackgroundProperty); }
        set { SetValue(PasswordBoxBackgroundProperty, value); }
    }




    public Con_ToggleablePasswordBox()
    {
        InitializeComponent();
        PasswordBoxControl.PasswordChanged += new System.Windows.RoutedEventHandler(this.PasswordBoxControl_PasswordChanged);
        TextBoxControl.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.TextBoxControl_TextChanged);

        TextBoxControl.Loaded += Control_LoadedHandler;
        TextBoxControl.Unloaded += Control_UnloadedHandler;
    }

    /// <summary>
    /// Pushes a value set from outside, such as a binding, into both children, with null stored as
    /// an empty string; this path skips the length and regex checks, so any value is accepted.
    /// </summary>
    private static void OnPasswordPropertyChanged(
        DependencyObject d,
        DependencyPropertyChangedEventArgs args
        )
    {
        var passwordBox = (Con_ToggleablePasswordBox)d;
        // When the change comes from one of the child handlers below, the flag is already set and
        // this callback does nothing, so height recalculation only happens for values set from
        // outside.
        if (!passwordBox._isPasswordChanging)
        {
            passwordBox._isPasswordChanging = true;
            if (passwordBox.PasswordBoxControl != null)
            {
                passwordBox.PasswordBoxControl.Password = (string)args.NewValue ?? string.Empty;
            }
            if (passwordBox.TextBoxControl != null)
            {
                passwordBox.TextBoxControl.Text = (string)args.NewValue ?? string.Empty;
            }
            RecalculateHeight(passwordBox, false);
            passwordBox._isPasswordChanging = false;
        }
    }

    private static void OnIsPasswordVisibleChanged(
        DependencyObject d,
        DependencyPropertyChangedEventArgs e
        )
    {
        ((Con_ToggleablePasswordBox)d).UpdateVisibility();
    }

    /// <summary>
    /// Read-only mode hides the toggle button, disables the PasswordBox and makes the TextBox
    /// read-only; switching back to false sets IsToggleButtonVisible to true, even if it was false
    /// before.
    /// </summary>
    private static void OnIsPasswordBoxReadonlyChanged(
        DependencyObject d,
        DependencyPropertyChangedEventArgs e
        )
    {
        Con_ToggleablePasswordBox conPwd = (Con_ToggleablePasswordBox)d;
        conPwd.IsToggleButtonVisible = !(bool)e.NewValue;
        conPwd.PasswordBoxControl.IsEnabled = !(bool)e.NewValue;
        conPwd.TextBoxControl.IsReadOnly = (bool)e.NewValue;
    }


    /// <summary>
    /// Handles typing in the masked box: an accepted value goes to Password and is mirrored into
    /// the TextBox; a rejected one is undone by writing the last accepted Password back into the
    /// PasswordBox.
    /// </summary>
    private void PasswordBoxControl_PasswordChanged(
        object sender,
        RoutedEventArgs e)
    {
        if (!this._isPasswordChanging)
        {
            this._isPasswordChanging = true;
            if (PasswordValueCanBeChanged(PasswordBoxControl.Password))
            {
                this.Password = this.PasswordBoxControl.Password;
                this.TextBoxControl.Text = this.PasswordBoxControl.Password;
            }
            else
            {
                this.PasswordBoxControl.Password = this.Password;
            }
            this._isPasswordChanging = false;
        }
    }

    /// <summary>
    /// Mirror of the PasswordBox handler for the plain-text view, with the same accept-or-restore
    /// logic.
    /// </summary>
    private void TextBoxControl_TextChanged(
        object sender,
        RoutedEventArgs e
        )
    {
        if (!this._isPasswordChanging)
        {
            this._isPasswordChanging = true;

            if (PasswordValueCanBeChanged(TextBoxControl.Text))
            {
                this.Password = this.TextBoxControl.Text;
                this.PasswordBoxControl.Password = this.TextBoxControl.Text;
            }
            else
            {
                this.TextBoxControl.Text = this.Password;
                // After the text is restored, the caret is moved to the end of it so the user
                // keeps typing after the existing characters.
                this.TextBoxControl.CaretIndex = this.TextBoxControl.Text.Length;
            }
            this._isPasswordChanging = false;
        }
    }

    /// <summary>
    /// Decides whether a user edit is kept. Example with MinLength 4 and Password "abcd": deleting
    /// one character gives "abc", which is shorter than 4 while the current value is not, so the
    /// edit is refused and "abcd" returns. If Password is already shorter than MinLength, edits are
    /// accepted, and with the default MinLength 0 this check never fires.
    /// </summary>
    private bool PasswordValueCanBeChanged(string newValue)
    {
        if (newValue.Length < MinLength && Password.Length >= MinLength)
            // Falls MinLength gesetzt ist und die Änderung darunter landen würde, nur als Ganzes übernehmen
            return false;

        // A value that the regex matches is rejected; with no regex set, every value passes this
        // step.
        if (RegexAllowedCharacters != null && RegexAllowedCharacters.IsMatch(newValue))
            return false;

        return true;
    }

    /// <summary>
    /// Exactly one child is shown: Visible on one, Collapsed on the other, so the hidden one takes
    /// up no layout space.
    /// </summary>
    private void UpdateVisibility()
    {
        if (IsPasswordVisible)
        {
            TextBoxControl.Visibility = System.Windows.Visibility.Visible;
            PasswordBoxControl.Visibility = System.Windows.Visibility.Collapsed;
        }
        else
        {
            TextBoxControl.Visibility = System.Windows.Visibility.Collapsed;
            PasswordBoxControl.Visibility = System.Windows.Visibility.Visible;
        }
    }

    // Command für den Toggle-Button
    public System.Windows.Input.ICommand TogglePasswordVisibilityCommand
    {
        // Each read builds a new command that flips IsPasswordVisible; the change callback then
        // calls UpdateVisibility to swap the children.
        get
        {
            return new RelayCommand(_ => IsPasswordVisible = !IsPasswordVisible);
        }
    }

    /// <summary>
    /// Attached to the TextBox's Loaded event, so LineCount has been measured by the time the
    /// height is calculated.
    /// </summary>
    private void Control_LoadedHandler(object sender, RoutedEventArgs e)
    {
        RecalculateHeight(this, true);
    }

    private void Control_UnloadedHandler(object sender, RoutedEventArgs e)
    {

    }


    // Für Real-Time Anpassung
    private static void RecalculateHeight(Con_ToggleablePasswordBox pwdBox, bool isOnLoad)
    {
        // Falls nicht readonly -> kein Handlungsbedarf
        if (!pwdBox.IsPasswordReadonly)
            return;
        // Falls nicht Wrap -> kein Handlungsbedarf
        if (pwdBox.PasswordWrapping == TextWrapping.NoWrap)
            return;

        // With no visible text or no width yet, nothing can be measured. On load the existing
        // height is kept; on a value change the height is reset to one line, 22.
        if (string.IsNullOrWhiteSpace(pwdBox.Password) || pwdBox.ActualWidth <= 0)
        {
            if (!isOnLoad)
                pwdBox.Height = 22;
            return;
        }

        // Height scales with the wrapped line count divided by 1.25. Example: 3 lines give 22 * 3
        // / 1.25 = 52.8. The new value is used only when it is at least the current Height. One
        // line resets to 22, and any other LineCount (for example -1 before layout) leaves the
        // height as it is.
        if (pwdBox.TextBoxControl.LineCount > 1)
        {
            var newHeight = ((22 * pwdBox.TextBoxControl.LineCount) / 1.25d);
            pwdBox.Height = newHeight >= pwdBox.Height ? newHeight : pwdBox.Height;
        }
        else if (pwdBox.TextBoxControl.LineCount == 1)
        {
            pwdBox.Height = 22;
        }
    }
}
