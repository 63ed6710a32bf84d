/*
 * Holds the main window's update checks, command handlers and login flow. The certificate update
 * downloads a certificate file, validates it, and installs or replaces the matching certificate in
 * the current user's personal store through three store helpers. The program update starts an
 * asynchronous download and hands the result to a completion handler that reads the silent flag
 * saved beforehand in a field. DoLogin repeats the login dialog until the credentials match the
 * lazily loaded login table, and DoLogout closes any open project before calling it again. The
 * CanExe_ handlers enable commands from the open project, the device selection and the login's
 * permission level.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using IXNEREN.Share;
using IXNEREN.Share.MessageBox;
using IXNEREN.Simuland4.Tools;
using IXNEREN.Simuland4.UpdateCertificate;
using IXNEREN.Translates;
using Syncfusion.Windows.Tools.Controls;
using MessageBoxButton = IXNEREN.Share.MessageBox.MessageBoxButton;
using MessageBoxResult = IXNEREN.Share.MessageBox.MessageBoxResult;

// ReSharper disable LocalizableElement

namespace IXNEREN.Simuland4.Forms
{
    public partial class Form_Main
    {
        //Certificate update
        private UpdateResult DownloadAndCheckCertificate(bool silent)
        {
            // The thread name is set here, outside the try, so the method expects to run on its
            // own thread rather than on the UI thread.
            System.Threading.Thread.CurrentThread.Name = "CertificateUpdate Task";

            try
            {
                // The 10-second timeout bounds the blocking Wait below; a timeout or network
                // failure surfaces as an exception from Wait and is turned into Error by the outer
                // catch.
                using (HttpClient httpClient = new HttpClient() {Timeout = new TimeSpan(0, 0, 10)})
                {
                    Task<byte[]> task = httpClient.GetByteArrayAsync(new Uri("https://www.vendor.example/simuland/certificate.xml"));
                    task.Wait();

                    if (task.IsCanceled || task.IsFaulted || task.IsCompleted == false || task.Result == null) return UpdateResult.Error;

                    // A file that fails to deserialize yields null and stops the update before any
                    // certificate is built.
                    X509CertFile newCert = X509CertFile.Deserialize(task.Result);
                    if (newCert == null) return UpdateResult.Error;

                    X509Certificate2 newX509;
                    try
                    {
                        newX509 = new X509Certificate2(newCert.X509Data);
                    }
                    catch
                    {
                        return UpdateResult.Error;
                    }

                    if (newX509 == null) return UpdateResult.Error;
                    // The downloaded file carries its own checksum; the certificate is accepted
                    // only when GetChecksum of the parsed certificate reproduces that value
                    // exactly.
                    if (newCert.X509DataChecksum != X509CertFile.GetChecksum(newX509)) return UpdateResult.Error;
                    // Only a certificate with this exact subject is handled; the store lookup and
                    // the removal below use the same string, so all three must stay in step.
                    if (newX509.Subject != "CN=fw.vendor.example") return UpdateResult.Error;

                    StoreName storeName = StoreName.My;
                    StoreLocation storeLocation = StoreLocation.CurrentUser;

                    // With no certificate of that subject installed yet, the new one is simply
                    // added and the byte and date comparisons are skipped.
                    X509Certificate2 finded = GetStoreCertificate("CN=fw.vendor.example", storeName, storeLocation);
                    if (finded == null)
                    {
                        if (AddCertificateToStore(newX509, storeName, storeLocation) == false)
                        {
                            if(!silent)
                            WPFMessageBox.Show(this, TM_Text.CertificateNotInstalled, TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Hand);
                            return UpdateResult.Error;
                        }
                        else
                        {
                            return UpdateResult.Success;
                        }
                    }

                    // pubkeyEq ends up true when the stored and downloaded certificates differ: it
                    // starts true for unequal lengths, and otherwise the loop sets it on the first
                    // differing byte. Identical bytes leave it false, which means nothing needs
                    // replacing.
                    bool pubkeyEq = finded.RawData.Length != newX509.RawData.Length;
                    for (int i = 0; !pubkeyEq && i < finded.RawData.Length; i++)
                    {
                        if (!finded.RawData[i].Equals(newX509.RawData[i]))
                        {
                            pubkeyEq = true;
                            break;
                        }
                    }

                    if (pubkeyEq == false) return UpdateResult.AlreadyHaveLatest;

                    // Replacement happens only when the new certificate's NotBefore is strictly
                    // later; an equal or earlier start date keeps the installed one, so an older
                    // file can't roll the store back.
                    int dateCompare = newX509.NotBefore.CompareTo(finded.NotBefore);
                    if (dateCompare < 0) return UpdateResult.AlreadyHaveLatest;
                    if (dateCompare == 0) return UpdateResult.AlreadyHaveLatest;


                    // Removal runs before the add so that only one certificate with this subject
                    // remains; if the removal succeeds but the add fails, the store is left
                    // without it and Error is returned.
                    if (RemoveCertificateFromStore(storeName, storeLocation) == false)
                    {
                        if(!silent)
                        WPFMessageBox.Show(this, TM_Text.CertificateNotRemoved, TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Hand);
                        return UpdateResult.Error;
                    }

                    if (AddCertificateToStore(newX509,storeName,storeLocation) == false)
                    {
                        if(!silent)
                        WPFMessageBox.Show(this, TM_Text.CertificateNotInstalled, TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Hand);
                        return UpdateResult.Error;
                    }

                    return UpdateResult.Success;
                }
            }
            catch
            {
                return UpdateResult.Error;
            }
        }

        /// <summary>
        /// Opens the store for writing, adds the certificate and closes it; any exception, such as
        /// a denied write, is reported as false instead of being thrown.
        /// </summary>
        private bool AddCertificateToStore(X509Certificate2 certificate, StoreName storeName, StoreLocation storeLocation)
        {
            try
            {
                X509Store store = new X509Store(storeName, storeLocation);
                store.Open(OpenFlags.ReadWrite); //write to store
                store.Add(certificate);
                store.Close();
                return true;
            }
            catch
            {
                return false;
            }
            
        }

        /// <summary>
        /// Removes every certificate whose subject equals the expected one, not just the first, and
        /// returns false if opening the store or removing a certificate throws.
        /// </summary>
        private bool RemoveCertificateFromStore(StoreName storeName, StoreLocation storeLocation)
        {
            try
            {
                X509Store store = new X509Store(storeName, storeLocation);
                store.Open(OpenFlags.ReadWrite); //write to store
                foreach (X509Certificate2 certificate in store.Certificates)
                {
                    if (certificate.Subject.Equals("CN=fw.vendor.example"))
                    {
                        store.Remove(certificate);
                    }
                }

                store.Close();
                return true;
            }
            catch
            {
                return false;
            }
            
        }

        /// <summary>
        /// Returns the first certificate whose Subject string matches exactly; the result is null
        /// for an empty store, for no match, or when opening the store throws.
        /// </summary>
        private X509Certificate2 GetStoreCertificate(string subject, StoreName storeName, StoreLocation storeLocation)
        {

            try
            {

                var store = new X509Store(storeName, storeLocation);
                store.Open(OpenFlags.ReadOnly);

                if (store.Certificates.Count > 0)
                {
                    foreach (X509Certificate2 cert in store.Certificates)
                    {
                        if (cert.Subject == subject)
                        {
                            return cert;
                        }
                    }

                    return null;
                }

                store.Close();
                return null;
            }
            catch
            {
                return null;
            }
        }

        private void Button_CertificateUpdate(object sender, RoutedEventArgs e)
        {
            CheckCertificateUpdate(false);
        }

        //Program update
        private void CheckSwUpdate(bool silent)
        {
            // The flag is kept in a field because the download finishes later in
            // SwUpdate_DownloadDataCompleted, which has no other way to know whether messages
            // should be shown.
            _swUpdateSilent = silent;

            using (WebClient webClient = new WebClient())
            {
                // The completion handler is attached before the download starts, so it runs even
                // if the download finishes immediately.
                webClient.DownloadDataCompleted += SwUpdate_DownloadDataCompleted;
                webClient.DownloadDataAsync(new Uri("https://www.vendor.example/simuland/published.xml"));
            }
        }

        private void Button_SwUpgrade(object sender, RoutedEventArgs e)
        {
            CheckSwUpdate(false);
        }

        private void SwUpdate_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            // Cancellation or a download error skips the parsing and only shows the connection
            // message when not silent.
            if (!e.Cancelled && e.Error == null)
            {
                Published published = null;
                try
                {
                    published = Published.Deserialize(e.Result);
                }
                catch (Exception)
                {
                    // A parse failure leaves published null, so the check below returns after the
                    // optional message.
                    if (!_swUpdateSilent)
                        WPFMessageBox.Show(this, TM_Progress.ConnectionFailed, TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Hand);
                }


                if (published == null)
                    return;


                // When a newer version is reported and the user answers Yes, the published URL is
                // opened only if it parses as an absolute http or https address; any other value,
                // or a failure to start the process, is ignored.
                if (Published.IsNewerThanCurrent(published))
                {
                    var res = WPFMessageBox.Show(this, TM_Text.NewerAppIsAvailable, TM_Text.Simuland, MessageBoxButton.YesNo, MessageBoxImage.Asterisk, MessageBoxResult.Yes);

                    if (res == MessageBoxResult.Yes)
                    {
                        try
                        {
                            Uri downloadUri;
                            if (Uri.TryCreate(published.URL, UriKind.Absolute, out downloadUri)
                                && (downloadUri.Scheme == Uri.UriSchemeHttps || downloadUri.Scheme == Uri.UriSchemeHttp))
                            {
                                Process.Start(downloadUri.AbsoluteUri);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                else
                {
                    // The up-to-date message is shown only for a check the user started, so a
                    // silent check that finds nothing stays quiet.
                    if (!_swUpdateSilent)
                        WPFMessageBox.Show(this, TM_Text.YouHaveLatestVersionOfApp, TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
            }
            else
            {
                if (!_swUpdateSilent)
                    WPFMessageBox.Show(this, TM_Progress.ConnectionFailed, TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /* INFO */

        /// <summary>
        /// Handle On Click Event, show the changelog of the application.
        /// </summary>
        private void btnNewsInApp(object sender, RoutedEventArgs e)
        {
            App_Global.ShowChangelog();
        }

        #region "TOOL MENU - CONTEXT MENU"

        /// <summary>
        /// Open form for edit actual project Event Table
        /// </summary>
        private void ui_Event_Click(object sender, RoutedEventArgs e)
        {
            EventTableEvents();
        }
        private void click_Event_Add(object sender, RoutedEventArgs e)
        {
            EventAdd();
        }
        private void click_Event_Remove(object sender, RoutedEventArgs e)
        {
            EventRemove();
        }
        private void click_Event_EditOffline(object sender, RoutedEventArgs e)
        {
            Window form = new Form_OfflineFirmwareTool();
            form.Owner = this;
            form.ShowDialog();
        }
        #endregion

        #region "DockingManager - Make the IDE Layout"

        /// <summary>
        /// Using for DockingManager to control of CloseAll button 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CanCloseActiveTabControl(object sender, CanExecuteRoutedEventArgs e)
        {
            // With no docking manager the event is left unhandled; otherwise the command is
            // enabled only when an active window exists and the docking manager allows it to
            // close.
            if (x_dock == null) return;
            if (x_dock.ActiveWindow != null && DockingManager.GetCanClose(x_dock.ActiveWindow))
                e.CanExecute = true;
            else
                e.CanExecute = false;
            e.Handled = true;
        }


        /// <summary>
        /// Using for DockingManager to control of Close button in Toolbar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CloseActiveTabControl(object sender, ExecutedRoutedEventArgs e)
        {
            // Closes whatever window the docking manager reports as active at the moment the
            // command runs.
            TabControlManager.CloseControls(new[] { x_dock.ActiveWindow });
        }

        #endregion

        #region "TOOL MENU - TABLES"

        private void click_Event_Table_Events(object sender, RoutedEventArgs e)
        {
            EventTableEvents();
        }

        private void click_Event_Table_Labels(object sender, RoutedEventArgs e)
        {
            EventTableLabels();
        }

        private void click_Label_Add(object sender, RoutedEventArgs e)
        {
            LabelAdd();
        }

        private void click_Label_Remove(object sender, RoutedEventArgs e)
        {
            LabelRemove();
        }


        #endregion

        /// <summary>
        /// Menu shortcut basic function for change tabcontrol quickly
        /// </summary>
        private void click_Event_Table_Merge(object sender, RoutedEventArgs e)
        {
            EventTableMerge();
        }

        private void click_Search_MiosConfig(object sender, RoutedEventArgs e)
        {
            SearchMiosConfig();
        }


        #region "USER MANAGER"

        /* ACESS CONTROL FOR EVENTS */

        public LoginTable Logins
        {
            // Loads the login table once from credentials.xml under the configured root directory
            // and caches it in _logins; a missing or unreadable file yields an empty table.
            // CheckAndCreateAdminAccount runs on every first load, so the table always gets its
            // admin check before any login uses it.
            get
            {
                if (_logins == null)
                {
                    _logins = LoginTable.ReadFromXmlFile(App_Global.Config.RootDir + @"\credentials.xml");
                    if (_logins == null)
                        _logins = new LoginTable();

                    _logins.CheckAndCreateAdminAccount();
                }

                return _logins;
            }
        }

        private void DoLogin()
        {
            // In single-user mode with no admin password the admin account is used directly and
            // the dialog never appears.
            if (Logins.IsSingleuserMode && !Logins.HasAdminPassword)
            {
                App_Global.CurrentLogin = Logins.GetAdminAccount();
                conprj.Username = string.Empty;
            }
            else
            {
                bool validCredentials = false;
                bool invalidLoginWasEntered = false;

                while (!validCredentials)
                {
                    // After a failed attempt the credentials from the start arguments are cleared,
                    // so the next pass shows the dialog with empty fields instead of retrying the
                    // same values silently.
                    if (invalidLoginWasEntered)
                    {
                        App_Global.AppArgUsername = string.Empty;
                        App_Global.AppArgPassword = string.Empty;
                    }

                    Form_UserLogin get = new Form_UserLogin(Logins.List.Select(x => x.Username));
                    get.Owner = this;
                    // Start-argument credentials fill the dialog and mark it silent; without them
                    // the last used username from settings is prefilled.
                    if (!string.IsNullOrEmpty(App_Global.AppArgUsername))
                    {
                        get.VM.Username = App_Global.AppArgUsername;
                        if (!string.IsNullOrEmpty(App_Global.AppArgPassword))
                        {
                            get.VM.Password = App_Global.AppArgPassword;
                        }

                        get.VM.IsSilent = true;
                    }
                    else
                    {
                        get.VM.Username = Properties.Settings.Default.LastLoginUsername;
                    }

                    get.ShowDialog();
                    // Closing the dialog without a true result shuts the application down, except
                    // when the dialog ended with Collapsed visibility.
                    if (!(get.DialogResult.HasValue && get.DialogResult.Value) && (get.Visibility != Visibility.Collapsed))
                    {
                        Application.Current.Shutdown();
                        return;
                    }

                    // The username is remembered even when the check below fails; it is written to
                    // disk only by Save after a successful login.
                    Properties.Settings.Default.LastLoginUsername = get.VM.Username;

                    Login login;
                    // The dialog hands over a SHA-256 string of the password, and CheckCredentials
                    // compares that against the table and returns the matching login through the
                    // out parameter.
                    validCredentials = Logins.CheckCredentials(get.VM.Username, get.VM.PasswordSHA256String, out login);

                    if (!validCredentials)
                    {
                        WPFMessageBox.Show(this, TM_Text.InvalidUsernameOrPassword, TM_Text.Login, MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
                        invalidLoginWasEntered = true;
                        continue;
                    }

                    // The hash bytes from the dialog are copied onto the login object before it
                    // becomes the current login.
                    login.CryptHashBytes = get.VM.CryptHashBytes;
                    
                    App_Global.CurrentLogin = login;


                    // For the account named admin an empty string is passed as Username instead of
                    // the name.
                    conprj.Username = App_Global.CurrentLogin.Username == "admin" ? string.Empty : App_Global.CurrentLogin.Username;

                    Properties.Settings.Default.Save();

                    if (App_Global.CurrentLogin.Username != "admin")
                    {
                        // A non-admin user who owns no projects while public projects exist is
                        // sent straight to the import/export dialog.
                        if (App_Global.Projects.MyList.Count == 0 && App_Global.Projects.PublicList.Count > 0)
                        {
                            ImportExportProject_Click(this, new RoutedEventArgs());
                        }
                    }
                }
            }

            // Permission is copied to the view model after both branches, so command states follow
            // the account that just logged in.
            x_VM.UserPermission = App_Global.CurrentLogin.Permission;

            Visibility = Visibility.Visible;
        }

        private void DoLogout()
        {
            DoLogout(null, null);
        }
        /// <summary>
        /// Any open project is closed before the window is hidden and the login dialog is shown
        /// again.
        /// </summary>
        private void DoLogout(object sender, ExecutedRoutedEventArgs e)
        {
            if (App_Global.CurrentProject != null)
                CloseProjectMenuButton_Click(this, new RoutedEventArgs());

            Visibility = Visibility.Hidden;


            DoLogin();
        }
        private void CanLogout(object sender, CanExecuteRoutedEventArgs e)
        {
            // Logout is offered only when the login table holds at least one account.
            e.CanExecute = Logins.List.Count == 0 ? false : true;
        }


        #endregion

        private void CanExe_SearchLan(object sender, CanExecuteRoutedEventArgs e)
        {
            // Without an open project the handler returns without setting CanExecute; with one,
            // the command needs more than one selected device.
            if (App_Global.CurrentProject == null) return;
            e.CanExecute = condev.VM.SelectedDevices.Length > 1;
        }
        private void Exe_SearchMios(object sender, ExecutedRoutedEventArgs e)
        {
            if (App_Global.CurrentProject == null) return;
            click_Search_Mios(null, null);
        }
        private void Exe_DevConfigOpen(object sender, ExecutedRoutedEventArgs e)
        {
            OpenConfig(null, null);
        }
        private void CanExe_DevConfigOpen(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App_Global.CurrentProject == null) { e.CanExecute = false; }
            else if (x_VM.IsDeviceSelected == false) { e.CanExecute = false; }
            else { e.CanExecute = true; }
            e.Handled = true;
        }
        private void CanExe_SysLogOpen(object sender, CanExecuteRoutedEventArgs e)
        {
            // The syslog command needs an open project and a selected device, and it is refused
            // when any selected device is virtual.
            if (App_Global.CurrentProject == null) { e.CanExecute = false; }
            else if (x_VM.IsDeviceSelected == false) { e.CanExecute = false; }
            else if (condev.VM.SelectedDevices.Any(device => device.IsVirtual)) { e.CanExecute = false; }
            else { e.CanExecute = true; }
            e.Handled = true;
        }


        private void Exe_DevDownload(object sender, ExecutedRoutedEventArgs e)
        {
            Download_All();
        }
        private void CanExe_DevDownload(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App_Global.CurrentProject == null) { e.CanExecute = false; }
            else { e.CanExecute = true; }
            e.Handled = true;
        }
        private void Exe_DevUpload(object sender, ExecutedRoutedEventArgs e)
        {
            Upload_All();
        }
        private void CanExe_DevUpload(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App_Global.CurrentProject == null) { e.CanExecute = false; }
            else if ((App_Global.CurrentLogin == null) || (App_Global.CurrentLogin.Permission.Level >= PermissionsLevels.Level1)) { e.CanExecute = true; }
            else { e.CanExecute = false; }
            e.Handled = true;
        }
        private void Exe_TopologyShow(object sender, ExecutedRoutedEventArgs e)
        {
            if (App_Global.CurrentProject == null) return;
            Topology_Click(null, null);
        }


        private void Exe_PrjSave(object sender, ExecutedRoutedEventArgs e)
        {
            if (App_Global.CurrentProject == null) return;
            SaveProjectMenuButton_Click(null, null);
        }


        private void Exe_ShowMenu(object sender, ExecutedRoutedEventArgs e)
        {
            conprj.FocusMe();
        }
        private void Exe_ShowSyslog(object sender, ExecutedRoutedEventArgs e)
        {
            if (App_Global.CurrentProject == null) return;
            Syslog_Click();
        }
        private void Exe_NewObject(object sender, ExecutedRoutedEventArgs e)
        {
            // The same command creates a project when none is open and adds a device when one is.
            if (!x_VM.IsProjectOpen)
                x_Project_Add(null, null);
            else
                click_Device_Add(null, null);
        }

        public void CanExe_RenameObject(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
            if (!x_VM.IsProjectOpen)
                return;

            // When some control is active the command is allowed only if that control is condev;
            // with no active control it falls back to whether condev has a selected device.
            UIElement activeControl = TabControlManager.GetActiveControl();

            if (activeControl != null)
            {
                e.CanExecute = activeControl == condev;
            }
            else
            {
                try
                {
                    e.CanExecute = condev.VM.SelectedDevice != null;
                }
                catch
                {
                    // Any exception while reading the selection is treated as nothing selected.
                    e.CanExecute = false;
                }
            }
            e.Handled = true;
        }

        private void Exe_RenameObject(object sender, ExecutedRoutedEventArgs e)
        {

            // Without an open project the command edits the project instead of renaming a device.
            if (!x_VM.IsProjectOpen)
            {
                e.Handled = true;
                x_Project_Edit(null, null);
                return;
            }

            var device = condev.VM.SelectedDevice;
            if (device != null)
            {
                e.Handled = true;
                // The selected device is passed as the event source, so OpenDeviceProperties
                // receives it through the RoutedEventArgs.
                OpenDeviceProperties(this, new RoutedEventArgs(null, device));
            }
        }

        private void Exe_DoUpgrade(object sender, ExecutedRoutedEventArgs e)
        {
            UpgradeFirmware_Click(null, null);
        }
        private void Exe_DoNewUpgrade(object sender, ExecutedRoutedEventArgs e)
        {
            NewUpgradeFirmware_Click(null, null);
        }
        private void CanExe_DoUpgrade(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!x_VM.IsProjectOpen) { e.CanExecute = false; }
            else if ((App_Global.CurrentLogin == null) || (App_Global.CurrentLogin.Permission.Level >= PermissionsLevels.Level1)) { e.CanExecute = true; }
            else { e.CanExecute = false; }
            e.Handled = true;
        }
        private void CanExe_DoNewUpgrade(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!x_VM.IsProjectOpen) { e.CanExecute = false; }
            else if ((App_Global.CurrentLogin == null) || (App_Global.CurrentLogin.Permission.Level >= PermissionsLevels.Level1)) { e.CanExecute = true; }
            else { e.CanExecute = false; }
            e.Handled = true;
        }
        private void RibbonButton_Click(object sender, RoutedEventArgs e)
        {

        }

        private void x_NetInterfaces(object sender, RoutedEventArgs e)
        {
            Window form = new Form_NetInterfaces();
            form.Owner = this;
            form.ShowDialog();
        }

        private void click_ToolSettings(object sender, RoutedEventArgs e)
        {
            Window form = new Form_ToolSettings(_toolList);
            form.Owner = this;
            form.ShowDialog();
        }
        private void Exe_CloseCurrent(object sender, ExecutedRoutedEventArgs e)
        {
            if (App_Global.CurrentProject == null) return;
            CloseProjectMenuButton_Click(null, null);
        }

        private void UsermanagerMenuButton_Click(object sender, RoutedEventArgs e)
        {
            Form_UserManager form = new Form_UserManager(Logins);
            form.Owner = this;
            form.ShowDialog();

            // The whole login table is written back to credentials.xml only when the dialog closes
            // with a true result; cancelling keeps the file as it was.
            if (form.DialogResult.HasValue)
                if (form.DialogResult.Value == true)
                    Logins.Save(App_Global.Config.RootDir + @"\credentials.xml");
        }

        private void UserAccountEditButton_Click(object sender, RoutedEventArgs e)
        {
            Form_UserAddEdit form = new Form_UserAddEdit(App_Global.CurrentLogin);
            form.Owner = this;
            form.ShowDialog();

            if (form.DialogResult.HasValue)
                if (form.DialogResult.Value == true)
                    Logins.Save(App_Global.Config.RootDir + @"\credentials.xml");
        }


        private void ImportExportProject_Click(object sender, RoutedEventArgs e)
        {
            Window form = new Form_ImportExport(App_Global.Projects, App_Global.Projects.MyList);
            form.Owner = this;
            form.ShowDialog();
        }

        private void btnCompareFw(object sender, RoutedEventArgs e)
        {
            CompareFwVersion form = new CompareFwVersion();
            form.ShowDialog();
        }

        private void StartAppArgumentsCommands()
        {
            // AppArgProject is reset first, so it stays empty unless the project argument names an
            // existing project.
            App_Global.AppArgProject = string.Empty;
            if (ApplicationArgs.Instance.IsArgSet("project"))
            {
                try
                {
                    Arg projectArg = ApplicationArgs.Instance.GetArg("project");
                    if (projectArg.GetValues().Count == 0)
                    {
                        // An argument with no value warns the user; OK carries on with no project
                        // name, so the lookup below finds nothing and the message shows the text
                        // Empty.
                        if (WPFMessageBox.Show(this, string.Format(TM_Text.ArgHasNotValue_F1, projectArg.AliasMatchedWith), TM_Text.Label_ActionWarning, MessageBoxButton.OKCancel, MessageBoxImage.Warning, MessageBoxResult.OK) == MessageBoxResult.Cancel)
                            Application.Current.Shutdown();
                    }

                    // The project is matched by exact, case-sensitive name against the user's own
                    // projects only.
                    Projects.Cfg_ProjectSmall projectSmall = App_Global.Projects._MyList.FirstOrDefault(x => string.Equals(x.ProjectName, projectArg.GetValues().FirstOrDefault()));

                    if (projectSmall == null)
                    {
                        if (WPFMessageBox.Show(this, string.Format(TM_Text.NonExistentProject_F1, projectArg.GetValues().FirstOrDefault() ?? "Empty"), TM_Text.Label_ActionWarning, MessageBoxButton.OKCancel, MessageBoxImage.Warning, MessageBoxResult.OK) == MessageBoxResult.Cancel)
                            Application.Current.Shutdown();
                    }
                    else
                    {
                        // A project opened from the command line is opened without user
                        // interaction.
                        _noUserInteraction = true;
                        App_Global.AppArgProject = projectArg.GetValues().FirstOrDefault();
                        OpenProject(projectSmall, _noUserInteraction);
                    }
                }
                catch (Exception)
                {
                }
            }

            // With doBackup the application always shuts down afterwards. A project opened here is
            // backed up and closed in this process; when ProjectAlreadyOpen is true the backup is
            // requested through InstanceCommand with the project name instead.
            if (ApplicationArgs.Instance.IsArgSet("doBackup"))
            {
                if (App_Global.CurrentProject != null && !App_Global.ProjectAlreadyOpen)
                {
                    BackupManager backup = new BackupManager(App_Global.CurrentProject);
                    backup.Download_All();
                    CloseProject();
                }
                else if (App_Global.ProjectAlreadyOpen)
                {
                    InstanceCommand ins = new InstanceCommand(App_Global.AppArgProject);
                    ins.CmdDoBackup();
                }

                Application.Current.Shutdown();
            }

            if (ApplicationArgs.Instance.IsArgSet("allowMacbWd"))
            {
                // The allowMacbWd argument only switches on a setting in the devices assembly;
                // nothing here resets it.
                Simuland4.Devices.Properties.Settings.Default.AllowMacbWatchdogForFw60 = true;
            }
        }

        private void BackupProjectMenuButton_Click(object sender, RoutedEventArgs e)
        {

            BackupManager backup = new BackupManager(App_Global.CurrentProject);
            backup.Download_All();

        }

        private void CheckIfAsmInvalid()
        {
            if (App.FoundAsmError)
            {
                // The flag makes the error box appear once, however often this check runs.
                if (!_dllErrorBoxShown)
                {
                    _dllErrorBoxShown = true;

                    // Holds the exit code 0 that Shutdown receives through the dispatcher call
                    // below.
                    object[] args = new object[] { 0 };
                    Topmost = true;
                    Visibility = Visibility.Collapsed;
                    // The window is made topmost and collapsed so that only the error box is
                    // visible; each handled result then switches to explicit shutdown and exits
                    // with code 0.
                    System.Windows.MessageBoxResult box = MessageBox.Show(this, GetStartupErrorMessage(App.StartupError), "Application Startup Validation Error");

                    switch (box)
                    {
                        case System.Windows.MessageBoxResult.None:
                        case System.Windows.MessageBoxResult.OK:
                        case System.Windows.MessageBoxResult.Cancel:
                            Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
                            Application.Current.Dispatcher.Invoke(new Action<int>(Application.Current.Shutdown), args);
                            break;
                    }
                }

                return;
            }

        }

        /// <summary>
        /// Builds the message from the flags that are set, one sentence each in a fixed order; for
        /// example Dll together with Sig gives the DLL sentence followed by the signature sentence.
        /// None gives the generic sentence, and a value with none of the four known flags gives the
        /// unknown-error text.
        /// </summary>
        private string GetStartupErrorMessage(StartupErrorType set)
        {
            string msg = "";
            if (set == StartupErrorType.None)
                msg = "There was an error during application startup.";

            if (set.HasFlag(StartupErrorType.Exc))
                msg += "An exception was raised during the application startup phase, while checking Simuland4.EXE signature and certificate.\n";

            if (set.HasFlag(StartupErrorType.Dll))
                msg += "One or more application DLL(s) are corrupted -> Please reinstall the application!\n";

            if (set.HasFlag(StartupErrorType.Sig))
                msg += "The Authenticode Simuland4.EXE signature could not be verified during application startup.\n";

            if (set.HasFlag(StartupErrorType.Cert))
                msg += "The X509 Simuland4.EXE certificate could not be verified during application startup.";

            if (string.IsNullOrWhiteSpace(msg))
                msg = "!UNKNOWN ERROR!";


            return msg;
        }

    }
}
