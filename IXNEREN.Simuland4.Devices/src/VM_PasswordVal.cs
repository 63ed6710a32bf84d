/*
 * Holds a password string in Val: a change to Val re-raises ValPassword and recomputes IsChanged
 * against ValDef, and a change to ValDef recomputes IsChanged too. The other properties only store
 * and announce settings such as hash type, length bounds, visibility, read-only state, allowed
 * characters and wrapping; nothing in this class applies them to Val.
 */
namespace IXNEREN.Simuland4.Devices
{
  using System.ComponentModel;
  using System.Text.RegularExpressions;
  using System.Windows;
  
  using IXNEREN.Share;

  /// <summary>
  /// View-model for a password value together with its display and input limits.
  /// </summary>
  public class VM_PasswordVal : VM_BaseVal
  {
    public VM_PasswordVal()
    {
      PropertyChanged += VM_PwdVal_PropertyChanged;
    }

    void VM_PwdVal_PropertyChanged( object sender, PropertyChangedEventArgs e )
    {
      if ( e.PropertyName.Equals( "Val" ) )
      {
        DoPropertyChanged( "ValPassword" );
        // object.Equals treats two nulls as equal, so a null password against a null default
        // leaves IsChanged false.
        IsChanged = !object.Equals( Val, ValDef );
      }
      else if ( e.PropertyName.Equals( "ValDef" ) )
      {
        IsChanged = !object.Equals( ValDef, Val );
      }
    }

    public string ValPassword
    {
      get
      {
        // A null Val yields null; a non-string Val throws InvalidCastException.
        return (string)Val;
      }

      set
      {
        Val = value;
      }
    }

    CryptGenerator_PasswordHashType _hashType = CryptGenerator_PasswordHashType.AES;
    public CryptGenerator_PasswordHashType HashType
    {
      get { return _hashType; }
      set { _hashType = value; DoPropertyChanged( "HashType" ); }
    }

    /// <summary>
    /// Both length bounds default to 0 and are not checked against each other here.
    /// </summary>
    int _minLength;

    public int MinLength
    {
      get { return _minLength; }
      set { _minLength = value; DoPropertyChanged( "MinLength" ); }
    }

    int _maxLength;

    public int MaxLength
    {
      get { return _maxLength; }
      set { _maxLength = value; DoPropertyChanged( "MaxLength" ); }
    }

    bool _isPasswordVisible;

    public bool IsPasswordVisible
    {
      get { return _isPasswordVisible; }
      set { _isPasswordVisible = value; DoPropertyChanged( "IsPasswordVisible" ); }
    }

    bool _isPasswordReadonly;
    public bool IsPasswordReadonly
    {
      get { return _isPasswordReadonly; }
      set { _isPasswordReadonly = value; DoPropertyChanged( "IsPasswordReadonly" ); }
    }

    /// <summary>
    /// Null by default, meaning no pattern is set.
    /// </summary>
    Regex _regexAllowedChars;
    public Regex RegexAllowedChars
    {
      get { return _regexAllowedChars; }
      set { _regexAllowedChars = value; DoPropertyChanged( "RegexAllowedChars" ); }
    }

    TextWrapping _passwordWrapping = TextWrapping.NoWrap;
    public TextWrapping PasswordWrapping
    {
      get { return _passwordWrapping; }
      set { _passwordWrapping = value; DoPropertyChanged( "PasswordWrapping" ); }
    }
  }
}
