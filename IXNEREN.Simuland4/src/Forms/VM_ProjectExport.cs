/*
 * View model that drives project export into a ZIP file. Execute runs three modal steps in order:
 * the configuration dialog, a save-as dialog and a progress dialog; each step stops the chain if
 * the user declines. The export work runs on a separate thread started by LoadProgress. That
 * thread reads the password choice and the SmallProjects list, writes each project's files into
 * the archive, and reports back through PercentComplete and ProgressText. When it finishes it sets
 * IsError, disables Cancel and enables Ok, and OkPressed then raises CloseDialog.
 */
namespace IXNEREN.Simuland4.Forms
{
    using IXNEREN.Controls;
    using IXNEREN.Projects;
    using IXNEREN.Share;
    using IXNEREN.Translates;
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows;


    public class VM_ProjectExport : VM_BaseForm, I_ProgressBar, INotifyPropertyChanged
    {
        /// <summary>
        /// App_Global.CurrentLogin must be set before construction. The current-user password
        /// option is enabled only when that login's CryptHashBytes is non-empty.
        /// </summary>
        public VM_ProjectExport()
        {
            IsEnabledCurrentUser = ( App_Global.CurrentLogin.CryptHashBytes.Length > 0 );

            SmallProjects.CollectionChanged += SmallProjects_CollectionChanged;
        }

        /// <summary>
        /// Keeps TotalProjects equal to the list count after every add, remove or reset.
        /// </summary>
        private void SmallProjects_CollectionChanged(object sender,System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            TotalProjects = SmallProjects.Count();
        }

        private bool _IsPasswordNone = true;
        public bool IsPasswordNone { get => _IsPasswordNone; set { _IsPasswordNone = value; DoPropertyChanged("IsPasswordNone"); } }

        private bool _IsPasswordNew = false;
        public bool IsPasswordNew { get => _IsPasswordNew; set { _IsPasswordNew = value; DoPropertyChanged("IsPasswordNew"); } }

        private bool _IsPasswordCurrentUser = false;
        public bool IsPasswordCurrentUser { get => _IsPasswordCurrentUser; set { _IsPasswordCurrentUser = value; DoPropertyChanged("IsPasswordCurrentUser"); } }

        private bool _IsEnabledCurrentUser = false;
        public bool IsEnabledCurrentUser { get => _IsEnabledCurrentUser; set { _IsEnabledCurrentUser = value; DoPropertyChanged("IsEnabledCurrentUser"); } }


        private string _Password = null;
        public string Password
        {
            get { return _Password; }
            set
            {
                _Password = value;
                DoPropertyChanged("Password");
            }
        }

        /// <summary>
        /// A null Password is hashed as the empty string, so this property always returns a 32-byte
        /// SHA-256 of the UTF-8 text.
        /// </summary>
        public byte[] PasswordSHA256
        {
            get
            {
                string password = Password;
                if (password == null)
                    password = "";
                return System.Security.Cryptography.SHA256.Create().ComputeHash(System.Text.UTF8Encoding.UTF8.GetBytes(password));
            }
        }

        /// <summary>
        /// Unlike PasswordSHA256, a null Password gives null here instead of a key built from an
        /// empty string.
        /// </summary>
        public byte[] CryptSHA256
        {
            get
            {
                
                string password = Password;
                if (password == null)
                    return null;
                else
                    return File_Base.GetCryptKey(password);

                }
            }

        private Cfg_ProjectSmall _SmallProject = null;
        public Cfg_ProjectSmall SmallProject { get => _SmallProject; set { _SmallProject = value; DoPropertyChanged("SmallProject"); } }

        private ObservableCollection<Cfg_ProjectSmall> _SmallProjects = new ObservableCollection<Cfg_ProjectSmall>();
        public ObservableCollection<Cfg_ProjectSmall> SmallProjects { get => _SmallProjects; }

        private int _TotalProjects = 0;
        public int TotalProjects { get => _TotalProjects; set { _TotalProjects = value; DoPropertyChanged("TotalProjects"); } }

        private string _ExportFilename;
        public string ExportFilename
        {
            get { return _ExportFilename; }
            set
            {
                _ExportFilename = value;
                DoPropertyChanged("ExportFilename");
            }
        }

        private bool _IsReady = false;
        public bool IsReady
        {
            get { return _IsReady; }
            set
            {
                _IsReady = value;
                DoPropertyChanged("IsReady");
            }
        }

        private bool _IsConfigured = false;
        public bool IsConfigured
        {
            get { return _IsConfigured; }
            set
            {
                _IsConfigured = value;
                DoPropertyChanged("IsConfigured");
            }
        }

        private bool _IsError = false;
        public bool IsError
        {
            get { return _IsError; }
            set
            {
                _IsError = value;
                DoPropertyChanged("IsError");
            }
        }


        private int _PercentComplete = 0;
        public int PercentComplete
        {
            get { return _PercentComplete; }
            set
            {
                _PercentComplete = value;
                DoPropertyChanged("PercentComplete");
            }
        }


        private string _ProgressText;

        public string ProgressText
        {
            get { return _ProgressText; }
            set { _ProgressText = value; DoPropertyChanged("ProgressText"); }
        }

        private bool _IsEnabledCancel = false;
        public bool IsEnabledCancel
        {
            get { return _IsEnabledCancel; }
            set
            {
                _IsEnabledCancel = value;
                DoPropertyChanged("IsEnabledCancel");
            }
        }

        private bool _IsEnabledOk = false;
        public bool IsEnabledOk
        {
            get { return _IsEnabledOk; }
            set
            {
                _IsEnabledOk = value;
                DoPropertyChanged("IsEnabledOk");
            }
        }

        Thread t;


        /// <summary>
        /// Turns on Cancel and turns off Ok before starting the worker. The property changes the
        /// worker raises therefore come from that thread, not the UI thread.
        /// </summary>
        public void LoadProgress()
        {
            IsEnabledCancel = true;
            IsEnabledOk = false;
            t = new Thread(new ParameterizedThreadStart(BackgroundTask));
            t.Start();
        }

        /// <summary>
        /// Does nothing if no worker has been started yet.
        /// </summary>
        public void CancelProgress()
        {
            if (t == null)
                return;
            t.Abort();
        }

        /// <summary>
        /// Raises CloseDialog with null sender and arguments.
        /// </summary>
        public void CallCloseDialog()
        {
            if (CloseDialog != null)
                CloseDialog(null, null);
        }

        public event EventHandler CloseDialog;
        public void OkPressed()
        {
            CallCloseDialog();
        }

        /// <summary>
        /// Worker body. It expects SmallProjects to hold at least one item, because the first item
        /// is read before the try block.
        /// </summary>
        void BackgroundTask(object obj)
        {
            bool iserror = false;
            Storage_ExportZipFile export = null;

            SmallProject = SmallProjects[0];
            try
            {
                string outputfilename = ExportFilename;

                byte[] pwd;
                byte[] crypt;
                // The current-user choice is checked first, so it wins if both flags are set. In
                // that case the password bytes come from decoding the login's Base64 PasswordHash.
                if (IsPasswordCurrentUser)
                {
                    pwd = Convert.FromBase64String(App_Global.CurrentLogin.PasswordHash);
                    crypt = App_Global.CurrentLogin.CryptHashBytes;
                }
                else
                if (IsPasswordNew)
                {
                    pwd = PasswordSHA256;
                    crypt = CryptSHA256;
                }
                else
                {
                    pwd = null;
                    crypt = null;
                }

                    // Encryption is on only when one of the two password options is chosen;
                    // otherwise both keys stay null.
                    bool iscrypt = IsPasswordCurrentUser || IsPasswordNew;

                export = Storage_ExportZipFile.Create(outputfilename);

                export.IsEnabledCrypt = iscrypt;
                export.PasswordSHA256 = pwd;
                export.CryptSHA256 = crypt;

                // Works on a snapshot array, so changes to the collection during export do not
                // affect the loop.
                Cfg_ProjectSmall[] projects = this.SmallProjects.ToArray();

                for (int j = 0; j < projects.Length; j++)
                {
                    Cfg_ProjectSmall projectsmall = projects[j];
                    string projectprogress = string.Format("{0} [{1}/{2}]: {3}",
                        TM_Text.Label_ProjectName, j + 1, projects.Length, projectsmall.ProjectName);

                    File_Sim4[] fles = projectsmall.GetProjectFiles();

                    for (int i = 0; i < fles.Length; i++)
                    {
                        File_Sim4 fle = fles[i];
                        // The percentage restarts at 0 for each project and counts files within
                        // that project. For example, with 4 files it shows 0, 25, 50 and 75, and
                        // reaches 100 only after the whole export.
                        PercentComplete = ( (100 * i) / fles.Length);

                        string fileprogress = string.Format("File {0}", fle.FileName);

                        ProgressText = string.Format("{0}\r\n{1}", projectprogress, fileprogress);

                        // Each file is loaded from the project's own storage before it is written
                        // into the archive.
                        projectsmall.Storage.LoadFile(fle);
                        export.SaveFile(fle);

                    }

                }
                
                ProgressText = TM_Progress.Saving;
                // export is cleared before Close. If Close throws, the catch block then neither
                // closes the archive again nor deletes the output file.
                Storage_ExportZipFile closing = export;
                export = null;
                closing.Close();

            }
            catch
            {

                // Every exception is swallowed and turned into the error state. A partly written
                // archive is closed and deleted, and any failure during that cleanup is ignored.
                iserror = true;
                if (export != null)
                {
                    try
                    {
                        export.Close();
                        File.Delete(ExportFilename);
                    }
                    catch
                    {
                    }
                }
            }

            IsError = iserror;

            if (IsError)
            {
                ProgressText = TM_Text.ErrorOccurs;
            }
            else
            {
                
                ProgressText = TM_Text.Done;
            }

            // Both the success and the error path end at 100 percent, with Cancel off and Ok on,
            // so the dialog can be closed either way.
            PercentComplete = 100;
            IsEnabledCancel = false;
            IsEnabledOk = true;

        }

        /// <summary>
        /// Blocks until the configuration dialog closes. It returns IsConfigured, which only that
        /// dialog's code can have set to true.
        /// </summary>
        bool ShowConfig()
        {
            Form_ProjectExport f = new Form_ProjectExport() { Owner = App.Current.MainWindow, DataContext = this };
            f.ShowDialog();
            return IsConfigured;
        }



        /// <summary>
        /// The suggested file name is the current local date and time in yyyyMMdd and HHmmss form,
        /// followed by -sim4export. Confirming the dialog stores the path and sets IsReady;
        /// cancelling leaves both unchanged.
        /// </summary>
        bool ShowSaveAs()
        {
            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();

            dlg.DefaultExt = "zip";
            dlg.Filter = string.Format("ZIP files (*.zip)|*.zip");

            dlg.FileName = string.Format("{0:yyyyMMdd}-{0:HHmmss}-sim4export", DateTime.Now);

            if (dlg.ShowDialog(IXNEREN.Share.C_OldWindow.GetIWin32Window(App.Current.MainWindow))
                == System.Windows.Forms.DialogResult.OK)
            {
                ExportFilename = dlg.FileName;
                IsReady = true;
                return true;
            }
            else
            {
                return false;
            }

        }


        /// <summary>
        /// Blocks until the progress dialog closes and always returns false; Execute ignores this
        /// result.
        /// </summary>
        bool ShowProgress()
        {
            Form_ProgressBar f = new Form_ProgressBar() { Owner = App.Current.MainWindow, DataContext = this };
            f.ShowDialog();
            return false;
        }

        public void Execute()
        {
            if (!ShowConfig())
                return;

            if (!ShowSaveAs())
                return;

            ShowProgress();
        }
    }
}
