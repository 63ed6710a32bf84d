/*
 * Dialog that produces a password hash in one of two ways and returns it through HashedPassword.
 * On the first tab the typed password is hashed with HashType. On the second tab a ready-made
 * crypt-style hash is typed in and checked against a pattern as it changes. The edit button acts
 * on whichever tab _editType records and clears the other tab. The stored hash survives only if
 * the window closes through the confirm button; any other close sets it back to null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Text.RegularExpressions;
using System.Windows.Media;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;

namespace IXNEREN.Controls;

public partial class Form_PasswordChange : Syncfusion.Windows.Shared.ChromelessWindow
{
    //user input when creating or setting a password
    public string HashedPassword { get; set; }

    //Shows if the HashedPassword is not null
    public bool WasPasswordSet
    {
        get { return HashedPassword != null; }
    }

    /// <summary>
    /// Defaults to SHA512; Copy_VM_PwdVal replaces it with the view model's HashType when
    /// Generate_PwdBox loads.
    /// </summary>
    public CryptGenerator_PasswordHashType HashType { get; set; } =
        CryptGenerator_PasswordHashType.SHA512;

    public Form_PasswordChange(VM_PasswordVal vm_pwdval)
    {
        InitializeComponent();
        // Must follow InitializeComponent, since it reads Set_TxtBox's border settings so
        // ResetTextBoxAppearance can restore them later.
        StoreDefaultStyles();

        _vm_pwdVal = vm_pwdval;

        // Accepts strings of the form $id$salt$hash, where id is 1, 5 or 6, the salt is 1 to 16
        // characters and the hash 22 to 86 characters, all drawn from letters, digits, dot and
        // slash; a 21-character hash part fails.
        _setRegex = new Regex(@"^\$(1|5|6)\$[A-Za-z0-9./]{1,16}\$[A-Za-z0-9./]{22,86}$",
            RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled);
    }

    private void PwdEditor_ConfirmButton_Click(object sender, RoutedEventArgs e)
    {
        // Only this path marks the close as Ok; any other close keeps the initial Cancel.
        _closeType = Form_CloseType.Ok;
        this.Close();
    }

    private void PwdEditor_EditButton_Click(object sender, RoutedEventArgs e)
    {
        switch (_editType)
        {
            case Form_EditType.Generate:
                // Shows the new hash in GeneratedHash_PwdBox and clears the Set tab, so only the
                // value just stored is on screen.
                string hash = HashPassword(Generate_PwdBox.Password, HashType);
                SetHashedPassword_GeneratedHash_Control(hash);
                SetHashedPassword(hash);
                Reset_SetTab();
                break;
            case Form_EditType.Set:
                // The text is stored as typed; ValidateInput treats blank text as valid, so an
                // empty string can be stored this way.
                SetHashedPassword(Set_TxtBox.Text);
                Reset_GenerateTab();
                break;
            case Form_EditType.None:
            default:
                throw new NotImplementedException($"This edit type is not supported");
        }
    }

    private void PwdEditor_CancelButton_Click(object sender, RoutedEventArgs e)
    {
        _closeType = Form_CloseType.Cancel;
        this.Close();
    }

    //Purpose - If the form was not closed with the confirm button
    //then reset the password to null.
    private void Form_PasswordChange_Closed(object? sender, EventArgs e)
    {
        // Cancel is also the initial value, so any close other than through the confirm button
        // discards the hash.
        if (_closeType == Form_CloseType.Cancel)
        {
            HashedPassword = null;
        }
    }

    private void PwdEditor_TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        //Cast a tab control source of change
        if (e.Source is TabControl tabControl)
        {
            // The tab control can raise this during InitializeComponent, before the button field
            // is assigned; the handler then does nothing.
            if (PwdEditor_EditButton == null)
            {
                return;
            }

            //generate
            if (tabControl.SelectedIndex == 0)
            {
                PwdEditor_EditButton.Content = TM_Text.Form_PasswordChange_GenerateHash;
                _editType = Form_EditType.Generate;
                PwdEditor_EditButton.IsEnabled = true;
            }
            //set
            else if (tabControl.SelectedIndex == 1)
            {
                PwdEditor_EditButton.Content = TM_Text.Form_PasswordChange_SetHash;
                _editType = Form_EditType.Set;
                // Re-checks the current Set text, so switching tabs cannot leave the button
                // enabled for an invalid hash.
                PwdEditor_EditButton.IsEnabled = ValidateInput(Set_TxtBox.Text) == null;
            }
        }
    }

    private string HashPassword(string password, CryptGenerator_PasswordHashType hashType)
    {
        return CryptGenerator.GetHash(password, hashType);
    }

    private void SetHashedPassword(string hashedPassword)
    {
        HashedPassword = hashedPassword;
    }

    private void SetHashedPassword_GeneratedHash_Control(string password)
    {
        GeneratedHash_PwdBox.Password = password;
    }

    private void Reset_GenerateTab()
    {
        Generate_PwdBox.Password = string.Empty;
        SetHashedPassword_GeneratedHash_Control(string.Empty);
    }

    private void Reset_SetTab()
    {
        Set_TxtBox.Text = string.Empty;
    }

    //Copy vm_pwdval
    private void Copy_VM_PwdVal(VM_PasswordVal vm_pwdVal, Con_ToggleablePasswordBox pwdBox)
    {
        pwdBox.MinLength = vm_pwdVal.MinLength;
        pwdBox.MaxLength = vm_pwdVal.MaxLength;
        pwdBox.RegexAllowedCharacters = vm_pwdVal.RegexAllowedChars;
        // Besides the box's limits, this also replaces the form's HashType, so the view model
        // decides which hash Generate produces.
        HashType = vm_pwdVal.HashType;
    }

    //Pass the passwordparameters to the controls
    private void Generate_PwdBox_Loaded(object sender, RoutedEventArgs e)
    {
        Copy_VM_PwdVal(_vm_pwdVal, (Con_ToggleablePasswordBox)sender);
    }

    #region Internals

    private readonly VM_PasswordVal _vm_pwdVal;

    private enum Form_CloseType
    {
        None,
        Ok,
        Cancel
    }

    private enum Form_EditType
    {
        None,
        Generate,
        Set
    }

    /// <summary>
    /// Starts as Generate to match the first tab, which is selected before any SelectionChanged has
    /// set this.
    /// </summary>
    private Form_EditType _editType = Form_EditType.Generate;

    private Form_CloseType _closeType = Form_CloseType.Cancel;

    #region Default styles

    private Brush _defaultBorderBrush;
    private Thickness _defaultBorderThickness;

    private void StoreDefaultStyles()
    {
        _defaultBorderBrush = Set_TxtBox.BorderBrush;
        _defaultBorderThickness = Set_TxtBox.BorderThickness;
    }

    #endregion

    #region Set tab helpers

    private readonly Regex _setRegex;

    private void Set_TxtBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        string message = ValidateInput(Set_TxtBox.Text);

        // A null result means blank or valid text; both restore the normal look and enable the
        // edit button.
        if (string.IsNullOrEmpty(message))
        {
            ResetTextBoxAppearance();
            ErrorTextBlock.Visibility = Visibility.Hidden;
            SetEditButtonState(true);
        }
        else
        {
            HighlightTextBoxAsInvalid();
            ErrorTextBlock.Text = message;
            ErrorTextBlock.Visibility = Visibility.Visible;
            SetEditButtonState(false);
        }
    }

    private string? ValidateInput(string? input)
    {
        if (string.IsNullOrWhiteSpace(input)) return null;

        if (!_setRegex.IsMatch(input))
        {
            return TM_Text.Form_PasswordChange_Err_SetFormat;
        }

        return null;
    }

    private void ResetTextBoxAppearance()
    {
        // Hides the outer border and gives Set_TxtBox back the brush and thickness saved by
        // StoreDefaultStyles.
        Set_TxtBox_Border.BorderThickness = new Thickness(0);
        Set_TxtBox.BorderBrush = _defaultBorderBrush;
        Set_TxtBox.BorderThickness = _defaultBorderThickness;
    }

    private void HighlightTextBoxAsInvalid()
    {
        Set_TxtBox_Border.BorderBrush = Brushes.Red;
        Set_TxtBox_Border.BorderThickness = new Thickness(2);
        // The inner border is zeroed so that only the red 2-pixel outer border shows.
        Set_TxtBox.BorderThickness = new Thickness(0);
    }

    private void SetEditButtonState(bool enabled)
    {
        PwdEditor_EditButton.IsEnabled = enabled;
    }

    #endregion

    #endregion
}
