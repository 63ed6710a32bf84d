/*
 * View model that imports projects from a ZIP archive in four steps, which Execute runs in order
 * and abandons at the first one that returns false. The steps are picking a file, reading the
 * archive's project list in a progress dialog, choosing projects and a password option in a
 * configuration dialog, and importing in a second progress dialog. LoadProgress starts a
 * background reader while IsLoaded is false and a background importer once it is true, so the same
 * progress form starts different work each time it is shown. Both workers report through
 * PercentComplete, ProgressText and the Ok/Cancel flags, and project creation is marshalled to the
 * UI thread through Dispatcher.
 */
using IXNEREN.Controls;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Translates;
using Serilog;
using Syncfusion.SfSkinManager;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace IXNEREN.Simuland4.Forms
{
   public class VM_ProjectImport : VM_BaseForm, I_ProgressBar
   {
      public VM_ProjectImport()
      {
         // The current-user password option can be offered only when the login has non-empty crypt
         // hash bytes.
         IsCanBeUserEnabled = App_Global.CurrentLogin.CryptHashBytes.Length != 0;
         // The login's stored password hash is Base64 text; UpdateIsReady compares its decoded
         // bytes with the archive hash when the current-user option is chosen.
         PasswordLoginSHA256 = Convert.FromBase64String(App_Global.CurrentLogin.PasswordHash);
      }
      /// <summary>
      /// ShowConfig returns this after the configuration dialog closes, so the import step runs
      /// only if it is true by then.
      /// </summary>
      private bool _IsConfigured;

      public bool IsConfigured
      {
         get { return _IsConfigured; }
         set { _IsConfigured = value; DoPropertyChanged("IsConfigured"); }
      }

      /// <summary>
      /// Filled by bw_Load with one entry per top-level project description found in the archive.
      /// </summary>
      public ObservableCollection<Cfg_ProjectSmall> _MyList = new ObservableCollection<Cfg_ProjectSmall>();

      public ObservableCollection<Cfg_ProjectSmall> MyList
      {
         get { return _MyList; }
      }

      /// <summary>
      /// bw_ImportProjects imports each entry by matching its Filename to a top-level archive
      /// entry.
      /// </summary>
      private Cfg_ProjectSmall[] _SelectedProjects;

      public Cfg_ProjectSmall[] SelectedProjects
      {
         get { return _SelectedProjects; }
         set { _SelectedProjects = value; DoPropertyChanged("SelectedProjects"); UpdateIsReady(); }
      }
      /// <summary>
      /// Starts true, so an unprotected archive needs no password choice.
      /// </summary>
      private bool _IsPasswordNone = true;

      public bool IsPasswordNone
      {
         get { return _IsPasswordNone; }
         set { _IsPasswordNone = value; DoPropertyChanged("IsPasswordNone"); UpdateIsReady(); }
      }
      private bool _IsPasswordNew;

      public bool IsPasswordNew
      {
         get { return _IsPasswordNew; }
         set { _IsPasswordNew = value; DoPropertyChanged("IsPasswordNew"); UpdateIsReady(); }
      }
      private bool _IsPasswordCurrentUser;

      public bool IsPasswordCurrentUser
      {
         get { return _IsPasswordCurrentUser; }
         set { _IsPasswordCurrentUser = value; DoPropertyChanged("IsPasswordCurrentUser"); UpdateIsReady(); }
      }
      private bool _IsEnabledCurrentUser;

      public bool IsEnabledCurrentUser
      {
         get { return _IsEnabledCurrentUser; }
         set { _IsEnabledCurrentUser = value; DoPropertyChanged("IsEnabledCurrentUser"); }
      }
      private bool _IsCanBeUserEnabled;

      public bool IsCanBeUserEnabled
      {
         get { return _IsCanBeUserEnabled; }
         set { _IsCanBeUserEnabled = value; DoPropertyChanged("IsCanBeUserEnabled"); }
      }
      private bool _IsEnabledNone = true;

      public bool IsEnabledNone
      {
         get { return _IsEnabledNone; }
         set { _IsEnabledNone = value; DoPropertyChanged("IsEnabledNone"); }
      }
      private bool _IsEnabledNew;

      public bool IsEnabledNew
      {
         get { return _IsEnabledNew; }
         set { _IsEnabledNew = value; DoPropertyChanged("IsEnabledNew"); }
      }
      private bool _HasProjectPassword;

      public bool HasProjectPassword
      {
         get { return _HasProjectPassword; }
         // With a protected archive, "none" is disabled, "new" is enabled, and "current user" is
         // enabled only if the login has crypt bytes; for example, a protected archive and a login
         // without crypt bytes leave only "new" selectable.
         set { _HasProjectPassword = value; DoPropertyChanged("HasProjectPassword"); IsEnabledNone = !HasProjectPassword; IsEnabledNew = HasProjectPassword; IsEnabledCurrentUser = HasProjectPassword && IsCanBeUserEnabled; }
      }

      private string _Password;

      public string Password
      {
         get { return _Password; }
         set { _Password = value; DoPropertyChanged("Password"); UpdateIsReady(); }
      }
      public byte[] PasswordSHA256
      {
         // Recomputed on every read from the UTF-8 bytes of Password, with null treated as an
         // empty string.
         get { return SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(Password ?? "")); }
      }

      private byte[] _PasswordLoginSHA256;

      public byte[] PasswordLoginSHA256
      {
         get { return _PasswordLoginSHA256; }
         set { _PasswordLoginSHA256 = value; DoPropertyChanged("PasswordLoginSHA256"); }
      }
      public byte[] CryptSHA256
      {
         // The encryption key derived from the typed password, or null when nothing was typed; the
         // importer uses it when the "new" option is chosen.
         get { return Password == null ? null : File_Base.GetCryptKey(Password); }
      }
      private VM_ProjectList _AppProjects;

      public VM_ProjectList AppProjects
      {
         get { return _AppProjects; }
         set { _AppProjects = value; DoPropertyChanged("AppProjects"); }
      }
      string _ImportFilename;

      public string ImportFilename
      {
         get { return _ImportFilename; }
         set { _ImportFilename = value; DoPropertyChanged("ImportFilename"); }
      }

      private byte[] _ImportHash;

      public byte[] ImportHash
      {
         get { return _ImportHash; }
         // The archive's stored password hash, where null means unprotected; assigning it also
         // refreshes HasProjectPassword and, through it, which password options are enabled.
         set { _ImportHash = value; DoPropertyChanged("ImportHash"); HasProjectPassword = ImportHash != null; }
      }
      private bool _IsLoaded;

      public bool IsLoaded
      {
         get { return _IsLoaded; }
         set { _IsLoaded = value; DoPropertyChanged("IsLoaded"); }
      }


      /// <summary>
      /// At least one project must be selected; an unprotected archive is then ready at once,
      /// otherwise the stored hash must match byte for byte either the login hash (current-user
      /// option) or the SHA-256 of the typed password. This is rerun only from the selection,
      /// password-option and Password setters.
      /// </summary>
      void UpdateIsReady()
      {
         if (SelectedProjects == null)
            IsReady = false;
         else if (SelectedProjects.Length == 0)
            IsReady = false;
         else if (ImportHash == null)
            IsReady = true;
         else if (IsPasswordCurrentUser)
            IsReady = ((byte[])ImportHash).SequenceEqual(PasswordLoginSHA256);
         else
            IsReady = ((byte[])ImportHash).SequenceEqual(PasswordSHA256);
      }

      private bool _IsReady;

      public bool IsReady
      {
         get { return _IsReady; }
         set { _IsReady = value; DoPropertyChanged("IsReady"); }
      }


      private int _PercentComplete = 0;

      public int PercentComplete
      {
         get { return _PercentComplete; }
         set { _PercentComplete = value; DoPropertyChanged("PercentComplete"); }
      }
      private bool _IsError;

      public bool IsError
      {
         get { return _IsError; }
         set { _IsError = value; DoPropertyChanged("IsError"); }
      }
      private string _ProgressText;

      public string ProgressText
      {
         get { return _ProgressText; }
         set { _ProgressText = value; DoPropertyChanged("ProgressText"); }
      }
      private bool _IsEnabledCancel;

      public bool IsEnabledCancel
      {
         get { return _IsEnabledCancel; }
         set { _IsEnabledCancel = value; DoPropertyChanged("IsEnabledCancel"); }
      }
      private bool _IsEnabledOk;

      public bool IsEnabledOk
      {
         get { return _IsEnabledOk; }
         set { _IsEnabledOk = value; DoPropertyChanged("IsEnabledOk"); }
      }
      /// <summary>
      /// Worker thread started by LoadProgress; CancelProgress aborts it.
      /// </summary>
      private Thread t;
      /// <summary>
      /// The import worker calls Invoke on this, so it must be assigned before the import starts.
      /// </summary>
      public Dispatcher Dispatcher;
      /// <summary>
      /// Loading can be cancelled; importing disables both buttons until the worker finishes and
      /// enables Ok.
      /// </summary>
      public void LoadProgress()
      {
         if (IsLoaded == false)
         {
            IsEnabledCancel = true;
            IsEnabledOk = false;
            t = new Thread(bw_Load);
         }
         else
         {
            IsEnabledCancel = false;
            IsEnabledOk = false;
            t = new Thread(bw_ImportProjects);
         }
         t.Start();
      }

      public void CancelProgress()
      {
         // Does nothing if no worker has been started.
         if (t != null)
            t.Abort();
      }

      public void CallCloseDialog()
      {
         CloseDialog?.Invoke(null, null);
      }
      public event EventHandler CloseDialog;
      public void OkPressed()
      {
         CallCloseDialog();
      }


      /// <summary>
      /// Runs on a background thread and reads only the project descriptions, not the project
      /// files.
      /// </summary>
      void bw_Load(object obj)
      {
         PercentComplete = 50;
         ProgressText = TM_Progress.Reading;
         var loadedProjects = new List<Cfg_ProjectSmall>();
         // Reset first so that a failure to open leaves the archive treated as unprotected.
         ImportHash = null;
         try
         {
            var s = Storage_ExportZipFile.Open(ImportFilename);
            ImportHash = s.PasswordSHA256;
            // Preselects the "new password" option for a protected archive.
            IsPasswordNew = ImportHash != null;
            // Only top-level File_Sim4 entries (empty SubDir) count as project descriptions.
            var sprojects = s.GetFiles().OfType<File_Sim4>().Where(w => w.SubDir.Length == 0).ToArray();
            for (int i = 0; i < sprojects.Length; i++)
            {
               var f = sprojects[i];
               // With 4 projects the bar shows 0, 25, 50 and 75 before the final 100.
               PercentComplete = i * 100 / sprojects.Length;
               ProgressText = $"{TM_Progress.Reading}\r\n{f.FileName}";
               s.LoadFile(f);
               var ps = Cfg_ProjectSmall.Load(f.StreamRead);
               loadedProjects.Add(ps);
            }
            s.Close();
         }
         catch { loadedProjects.Clear(); }
         foreach (var p in loadedProjects)
            MyList.Add(p);
         PercentComplete = 100;
         IsEnabledCancel = false;
         IsEnabledOk = true;
         // On success the dialog closes itself; with no projects it stays open showing an error,
         // and IsLoaded stays false so Execute stops.
         if (loadedProjects.Count() > 0)
         {
            ProgressText = TM_Text.Done;
            IsLoaded = true;
            CallCloseDialog();
         }
         else
         {
            ProgressText = TM_Text.ErrorOccurs;
            IsLoaded = false;
         }

      }

      /// <summary>
      /// Reopens the archive with a decryption key chosen by the password option: the login's crypt
      /// bytes, the key derived from the typed password, or null for "none".
      /// </summary>
      void bw_ImportProjects(object obj)
      {
         var err = false;
         Cfg_ProjectSmall ps2 = null;
         try
         {
            var d = AppProjects.Projects.RootDir;
            byte[] cryptHash = null;
            if (IsPasswordCurrentUser)
               cryptHash = App_Global.CurrentLogin.CryptHashBytes;
            else if (IsPasswordNew)
               cryptHash = CryptSHA256;
            var s = Storage_ExportZipFile.Open(ImportFilename);
            s.CryptSHA256 = cryptHash;
            var allFile4 = s.GetFiles().OfType<File_Sim4>().ToArray();
            var sprojects = allFile4.Where(w => w.SubDir.Length == 0).ToArray();
            var selected = SelectedProjects;
            for (int m = 0; m < selected.Length; m++)
            {
               ps2 = null;
               var ProjToImport = selected[m];
               var pfx = string.Format("{0} [{1}/{2}]: {3}", TM_Text.Label_ProjectName, m + 1, selected.Length, ProjToImport.ProjectName);
               // Single throws unless exactly one top-level entry has this name, and the catch
               // below then handles it.
               var fz = sprojects.Single(w => w.FileName.Equals(ProjToImport.Filename));
               s.LoadFile(fz);
               var ps = Cfg_ProjectSmall.Load(fz.StreamRead);
               // A fresh project copies only the creation time, name and description; its
               // directory is assigned by CreateProject.
               ps2 = new Cfg_ProjectSmall();
               ps2.Created = ps.Created;
               ps2.ProjectName = ps.ProjectName;
               ps2.Description = ps.Description;
               string prjdir = "";
               // Invoke is synchronous, so prjdir holds the new directory before the file loop
               // begins.
               Dispatcher.Invoke(() =>
               {
                  AppProjects.Projects.CreateProject(ps2);
                  ps2.Save();
                  prjdir = ps2.ProjectDir;
               });
               // Matches the project directory itself or anything beneath it with either
               // separator; a bare StartsWith(ProjectDir) would also match a sibling such as
               // "Proj10" for "Proj1".
               var allFiles = allFile4.Where(w => w.SubDir == ps.ProjectDir || w.SubDir.StartsWith(ps.ProjectDir + "\\") || w.SubDir.StartsWith(ps.ProjectDir + "/")).ToArray();
               for (int i = 0; i < allFiles.Length; i++)
               {
                  var f = allFiles[i];
                  var pfxi = string.Format("File {0}", f.FileName);
                  ProgressText = $"{pfx}\r\n{pfxi}";
                  // Progress restarts at 0 for each project.
                  PercentComplete = (100 * i) / allFiles.Length;
                  s.LoadFile(f);
                  // Swaps the archive prefix for the new directory: ProjectDir "A", SubDir "A\img"
                  // and prjdir "B" give "B\img".
                  f.SubDir = prjdir + f.SubDir.Substring(ps.ProjectDir.Length);
                  ps2.Storage.SaveFile(f);
               }
            }
            s.Close();
         }
         catch (Exception ez)
         {
            ez.ToString();
            err = true;
            if (ps2 != null)
               try
               {
                  Dispatcher.Invoke(() =>
                  {
                     AppProjects.Projects.RemoveProject(ps2);
                  });
               }
               catch { }
         }
         IsError = err;
         PercentComplete = 100;
         IsEnabledCancel = false;
         IsEnabledOk = true;
         if (IsError)
            ProgressText = TM_Text.ErrorOccurs;
         else
         {
            ProgressText = TM_Text.Done;
         }
      }

      public bool ShowLoad()
      {
         IsReady = false;
         // A WinForms dialog owned by the WPF main window through C_OldWindow.
         var f = new System.Windows.Forms.OpenFileDialog();
         f.DefaultExt = "zip";
         f.Filter = string.Format("ZIP files (*.zip)|*.zip");
         if (f.ShowDialog(C_OldWindow.GetIWin32Window(Application.Current.MainWindow)) != System.Windows.Forms.DialogResult.OK)
            return false;
         ImportFilename = f.FileName;

         return true;
      }
      /// <summary>
      /// Modal; the result is whatever IsLoaded holds when the dialog closes.
      /// </summary>
      private bool ShowProgressLoad()
      {
         var fm = new Form_ProgressBar();
         fm.Owner = Application.Current.MainWindow;
         fm.DataContext = this;
         fm.ShowDialog();
         return IsLoaded;
      }
      private bool ShowConfig()
      {
         var fm = new Form_ProjectImport();
         fm.Owner = Application.Current.MainWindow;
         fm.DataContext = this;
         fm.ShowDialog();
         return IsConfigured;
      }
      /// <summary>
      /// Always reports success; an import failure shows only through IsError and ProgressText.
      /// </summary>
      private bool ShowProgressImport()
      {
         var fm = new Form_ProgressBar();
         fm.Owner = Application.Current.MainWindow;
         fm.DataContext = this;
         fm.ShowDialog();
         return true;
      }
      public void Execute()
      {
         if (ShowLoad() == false)
            return;
         if (ShowProgressLoad() == false)
            return;
         if (ShowConfig() == false)
            return;
         ShowProgressImport();
      }
   }
}
