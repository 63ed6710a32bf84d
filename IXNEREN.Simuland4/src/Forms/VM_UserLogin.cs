/*
 * View model for the login form. It holds a Login whose Username is bound directly and whose
 * PasswordHash is recomputed as the Base64 SHA-256 of the UTF-8 password every time Password
 * changes. The username list is copied once in the constructor.
 */
using IXNEREN.Controls;
using IXNEREN.Share;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Forms
{
  public class VM_UserLogin : VM_BaseForm
  {
    private string _Password;
    private string[] _AllUsernames;
    private bool _isSilent = false;


    public VM_UserLogin(IEnumerable<string> allUsernames)
    {
      this.Login = new Login();
      // The handler is attached before Password is set, so the empty-string assignment on the next
      // line already fills Login.PasswordHash with the empty-password hash.
      this.PropertyChanged += VM_UserLogin_PropertyChanged;
      this.Password = string.Empty;
      this.PopulateUsernames(allUsernames);
    }
    private void VM_UserLogin_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == nameof(this.Password))
      {
        this.Login.PasswordHash = this.PasswordSHA256String;
      }
    }
    private void PopulateUsernames(IEnumerable<string> allUsernames)
    {
      // ToArray takes a snapshot, so later changes to the caller's sequence are not seen; a null
      // argument throws.
      this._AllUsernames = allUsernames.ToArray();
    }


    public Login Login { get; set; }
    public string Username
    {
      get => this.Login.Username;
      set
      {
        this.Login.Username = value;
        this.DoPropertyChanged();
      }
    }
    public string Password
    {
      get => _Password;
      set
      {
        _Password = value;

        this.DoPropertyChanged();
      }
    }
    public byte[] PasswordSHA256
    {
      get => SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(this.Password));
    }
    /// <summary>
    /// Derived from the plain-text password through File_Base.GetCryptKey and recomputed on every
    /// access.
    /// </summary>
    public byte[] CryptHashBytes
    {
      get => IXNEREN.Share.File_Base.GetCryptKey(this.Password);
    }
    public string PasswordSHA256String
    {
      get => System.Convert.ToBase64String(PasswordSHA256);
    } //samo za PasswordHash namest byteArray
    public IEnumerable<string> AllUsernames
    {
      get => _AllUsernames;
    }
    public bool IsSilent
    {
      get => _isSilent;
      set
      {
        _isSilent = value;
        this.DoPropertyChanged();
      }
    }
  }
}
