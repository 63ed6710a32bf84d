/*
 * View model for the passwords form, exposing translated captions, a closed flag and the
 * authentication settings bound to the form.
 */
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;

namespace IXNEREN.Simuland4.Forms
{
   /// <summary>
   /// Holds the authentication settings shown on the passwords form, starting from
   /// Cfg_AuthIxneren.Default.
   /// </summary>
   public class VM_ProjectPasswords : C_NotifyPropertyChanged
   {
      public VM_ProjectPasswords()
      {
         // A new instance starts open and holds Cfg_AuthIxneren.Default.
         IsClosed = false;
         Auth = Cfg_AuthIxneren.Default;
      }
      /// <summary>
      /// Captions are read from TM_Text on every access.
      /// </summary>
      public string Label_FormName
      {
         get { return TM_Text.Passwords; }
      }
      public string Ok
      {
         get { return TM_Text.Ok; }
      }
      public string Cancel
      {
         get { return TM_Text.Cancel; }
      }
      private bool _IsClosed;

      public bool IsClosed
      {
         get { return _IsClosed; }
         set { _IsClosed = value; DoPropertyChanged("IsClosed"); }
      }

      private Cfg_AuthIxneren _Auth;

      public Cfg_AuthIxneren Auth
      {
         get { return _Auth; }
         set { _Auth = value; DoPropertyChanged("Auth"); }
      }


   }
}
