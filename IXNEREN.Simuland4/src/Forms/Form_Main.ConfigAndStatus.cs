/*
 * Handles the main window's device commands: finding Mios sub-modules, opening configuration and
 * status tabs, syncing running and boot configuration, and checking permissions. SearchMios merges
 * the results of the search dialog into App_Global.CurrentProject.Devices2 and can offer to
 * download the changed devices. The config and status openers ask TabControlManager for an
 * existing tab for the device and tab kind, and otherwise build a control, fill its VM and open
 * it. Ixneren status is read on a BackgroundWorker while the process screen is shown and the
 * window is disabled. readStatus_list blocks a second read of the same device, and
 * Form_OnProcessScreen_Closed re-enables the window.
 */
using IXNEREN.Controls;
using IXNEREN.Devices;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Translates;
using Microsoft.Win32;
using Serilog;
using ShareIxneren.Interfaces;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Security.Policy;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using IXNEREN.Share.MessageBox;
using IXNEREN.Simuland4.Devices;
using static IXNEREN.Share.MessageBox.WPFInbuiltMessageBox;



namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Interaction logic for Form_Main.xaml
    /// </summary>
    public partial class Form_Main : RibbonWindow
    {
        #region Click Methods

        #region Mios Methods

        /// <summary>
        /// Shows the search dialog for dd1 and applies the chosen modules to the project. Each
        /// found module is matched by serial and then updated, moved or created, and every touched
        /// device is collected once in downloadDevices. The device tree is re-sorted, and if
        /// askDownload is set and something changed, those devices are selected and a download is
        /// offered.
        /// </summary>
        void SearchMios(Cfg_Device[] dd1, bool askDownload)
        {
            // Logged before the dialog opens, so a cancelled search is still recorded.
            App_Global.AddLog(new Log_UserCmdExecute(IXNEREN.Share.E_Log_UserCommand.SearchMios));

            Form_SearchMios frm = new Form_SearchMios() { Owner = (Window)this };

            frm.x_VM.ProjectDevices = dd1;
            // The dialog always gets the full project list, whatever subset dd1 holds.
            frm.x_VM.ProjectDevicesAll = App_Global.CurrentProject.Devices2.ToArray();
            frm.ShowDialog();

            // Only when the dialog's VM reports IsClosed as true are its selections applied;
            // otherwise the project is left as it was.
            if (frm.x_VM.IsClosed == false)
                return;

            // The Contains checks keep each device in this list once, even when its description,
            // version and root all change together.
            List<Cfg_Device> downloadDevices = new List<Cfg_Device>();

            // Hay que actualizar los datos del proyecto basandonos en la lista recibida por el VM que ha tratado la informacion de la pantalla
            foreach (Cfg_DeviceMiosFound mmf in frm.SelectedDevices)
            {
                // SingleOrDefault throws if two Ixneren devices in the project share the same
                // serial; a missing root gives null, which then becomes the parent of a moved or
                // new sub-module.
                var root = App_Global.CurrentProject.Devices2.OfType<Cfg_DeviceIxneren>().Where(w => w.Serial.Equals(mmf.RootSerial)).SingleOrDefault();

                // SingleOrDefault throws on two project Mios with the same serial; null means the
                // module is new and goes to the else branch.
                Cfg_DeviceMios mios = App_Global.CurrentProject.Devices2.OfType<Cfg_DeviceMios>().Where(w => w.Serial.Equals(mmf.Serial)).SingleOrDefault();

                // A move drops the existing entry and nulls mios, so the else branch rebuilds it
                // from the found data under the new root.
                if (mmf.IsMoveRequired)
                {
                    App_Global.CurrentProject.Devices2.Remove(mios);
                    mios = null;
                }


                // For an existing module, each differing field is copied over and the module is
                // queued for download.
                if (mios != null)
                {
                    //Se actualiza la descripcion
                    if (mios.Description != mmf.Description)
                    {
                        mios.Description = mmf.Description;
                        if (!downloadDevices.Contains(mios))
                            downloadDevices.Add(mios);
                    }

                    //Se actualiza la version
                    if (mios.MiosVersion != mmf.MiosVersion)
                    {
                        mios.MiosVersion = mmf.MiosVersion;
                        // The firmware string is copied only together with a MiosVersion change; a
                        // differing FwVerDeviceString alone triggers nothing.
                        mios.FwVerDeviceString = mmf.FwVerDeviceString;
                        if (!downloadDevices.Contains(mios))
                            downloadDevices.Add(mios);

                    }

                    // Se cambia de root
                    if (mios.ConnToDevice != root)
                    {
                        // Reparenting detaches the module from its old parent's Mioses and
                        // attaches it to root; root can be null, and then the module is left
                        // without a parent.
                        mios.ConnToDevice.Mioses.Remove(mios);
                        mios.ConnToDevice = root;
                        root?.Mioses.Add(mios);
                        if (!downloadDevices.Contains(mios))
                            downloadDevices.Add(mios);

                    }

                }
                else
                {
                    // A new module takes every field from the found data, with root as its parent.
                    Cfg_DeviceMios ncmf = new Cfg_DeviceMios();
                    ncmf.MiosProduct = mmf.MiosProduct;
                    ncmf.MiosVersion = mmf.MiosVersion;
                    ncmf.Serial = mmf.Serial;
                    ncmf.Product = mmf.Product;
                    ncmf.FwVerDeviceString = mmf.FwVerDeviceString;
                    ncmf.Description = mmf.Description;
                    ncmf.ConnToDevice = root;

                    App_Global.CurrentProject.Devices2.Add(ncmf);

                    if (!downloadDevices.Contains(ncmf))
                        downloadDevices.Add(ncmf);

                }

            }
            // Runs once after the loop, even when nothing changed.
            condev.SortFix();

            // The non-short-circuit & evaluates both operands but gives the same result as &&. For
            // example, with 2 changed devices and askDownload false there is no prompt and the
            // selection stays as it is.
            if (downloadDevices.Count > 0 & askDownload)
            {
                // The selection is replaced before the question, so it stays changed even if the
                // user answers No.
                condev.VM.SelectedDevices = downloadDevices.ToArray(); ;
                if (WPFMessageBox.Show(this, TM_Question.DownloadRecommend, TM_Text.DownloadConfiguration, IXNEREN.Share.MessageBox.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == IXNEREN.Share.MessageBox.MessageBoxResult.Yes)
                    Commands.DevDownload.Execute(null, this);
            }

        }

        /// <summary>
        /// Searches against every project device and asks about downloading afterwards.
        /// </summary>
        private void click_Search_Mios(object sender, RoutedEventArgs e)
        {
            SearchMios(App_Global.CurrentProject.Devices2.ToArray(), true);
        }

        #endregion

        #region Project Methods
        private void click_Project_PingTool(object sender, RoutedEventArgs e)
        {
            x_VM.IsPingEnabled = !x_VM.IsPingEnabled;
        }
        #endregion

        #region Device Methods
        #endregion
        #region Backup Methods
        void Device_BackupConfig(Cfg_Device dev)
        {

        }
        #endregion
        #region Configuration Methods

        /// <summary>
        /// Opens the configuration tab for dev, or its backup history tab when showHistory is set.
        /// An existing tab is brought forward; otherwise a new control is wired, opened, and then
        /// filled. Any failure closes the process screen, shows a message and removes the control
        /// from x_dock.
        /// </summary>
        void Device_OpenConfig(Cfg_Device dev, bool showHistory = false)
        {
            StringBuilder builder = new StringBuilder();

            string strShow;
            TabControls tabToShow;
            if (showHistory)
            {
                strShow = TM_Text.BackupsHistory;
                tabToShow = TabControls.BackupsHistoryTab;
            }
            else
            {
                strShow = TM_Text.Label_ToolConfig;
                tabToShow = TabControls.ConfigTab;
            }

            if (dev is Cfg_DeviceIp devip)
            {
                // An IP device gets the caption "<label>\n<IpConn> [<Product>]"; any other device
                // gets "<label>\n[<Product>]".
                builder.AppendFormat("{0}\n{1} [{2}]", strShow, (dev as Cfg_DeviceIp).IpConn, dev.Product);
            }
            else
            {
                builder.AppendFormat("{0}\n[{1}]", strShow, dev.Product);

            }

            // The lookup key is the device plus the tab kind, so a device's config tab and history
            // tab are separate.
            FrameworkElement frmEl = TabControlManager.GetControl(dev, tabToShow);
            if (frmEl != null)
            {
                TabControlManager.OpenControl(frmEl);
                return;
            }


            Con_DeviceConfig ctrl = new();


            ctrl.UploadClick += c_UploadClick;
            ctrl.OnWriteSuccess += UpdateTabIpAfterWrite;

            // Commands raised from this control reach Exe_SyncRunningBootConfig with the control
            // as sender, and that handler relies on this.
            ctrl.CommandBindings.Add(new System.Windows.Input.CommandBinding(IXNEREN.Controls.Commands.SyncBootRunningConfig, Exe_SyncRunningBootConfig, CanExe_SyncRunningBootConfig));

            // The tab opens before the configuration loads, so the catch block has to remove the
            // control again.
            TabControlManager.OpenControl(ctrl, dev, tabToShow, builder.ToString());

            Dev_ConfigAny dconfig = null;
            try
            {
                ctrl.VM.Dev = dev;
                if (showHistory)
                {
                    try
                    {
                        // History view: the config is forced to the firmware version of the first
                        // backup. If that throws, for example on an empty list, it is built
                        // without a forced version.
                        dconfig = new Dev_BackupConfigIxneren((Cfg_DeviceIxneren)dev, force_version: ((IBackupHistory)dev).ListBackups.First().FirmwareVersion);
                    }
                    catch(Exception ex)
                    {
                        dconfig = new Dev_BackupConfigIxneren((Cfg_DeviceIxneren)dev);

                    }
                }
                else
                {
                    // If NewDevice returns null, the compatibility check is skipped; the next use
                    // of dconfig then lands in the catch, where a null dconfig gives the bad-file
                    // message.
                    dconfig = Dev_ConfigAny.NewDevice(dev);
                    if(dconfig is not null && (!dconfig.IsLoadedConfigCompatible()))
                    {
                        // Thrown so the shared catch does the cleanup; because dconfig is set,
                        // IsValidDownload decides which message is shown.
                        throw new IncompatibleConfigException();
                    }
                }



                // OfType yields a deferred query, so the config sees later additions to Devices2.
                dconfig.Devices = App_Global.CurrentProject.Devices2.OfType<Cfg_DeviceIxneren>();
                ctrl.VM.Permissions = Projects.App_Project.CurrentProject.Permissions;
                // dev must implement IDevice, or this cast throws into the catch.
                ctrl.VM.Permissions.ProductType = ((IDevice)dev).ProductType;


                ctrl.VM.DevAny = dconfig;
                // Writing, loading from a file and saving to a file all follow the same
                // HasUserPrivileges flag.
                ctrl.VM.CanWriteToDevice = x_VM.HasUserPrivileges ? true : false;
                ctrl.VM.CanLoadFromFile = x_VM.HasUserPrivileges ? true : false;
                ctrl.VM.CanSaveToFile = x_VM.HasUserPrivileges ? true : false;

                // Cleared after the VM is filled, so loading does not count as an edit.
                ctrl.IsModified = false;

                IXNEREN.Share.Form_ProcessScreen.CustomWindowClose();
            }
            catch(Exception ex)
            {
                // Chooses the message: a built config that reports a valid download gets the
                // general open failure, and anything else gets the bad-file text.
                bool validDownload = false;
                if (dconfig is not null)
                {
                    if (dconfig.IsValidDownload())
                        validDownload = true;
                }

                IXNEREN.Share.Form_ProcessScreen.CustomWindowClose();
                if (validDownload)
                {
                    WPFMessageBox.Show(TM_Text.WPF_OpenConfigFail);
                }
                else
                {
                    WPFMessageBox.Show(TM_Text.WPF_OpenConfigFailBadFile);
                }
                if (x_dock.Children.Contains(ctrl))
                    x_dock.Children.Remove(ctrl);

            }
        }

        /// <summary>
        /// Lists the clicked device in the upload dialog only if it is a non-virtual Ixneren or
        /// Mios device; otherwise the dialog opens with an empty list.
        /// </summary>
        void c_UploadClick(object sender, DeviceEventArgs e)
        {
            IDevice[] ds = new IDevice[] { e.Device };

            // Cargamos el dispositivo sobre el que se aplicara la carga

            Form_Upload frm = new Form_Upload() { Owner = (Window)this };

            foreach (Cfg_DeviceIxneren dm in ds.OfType<Cfg_DeviceIxneren>())
            {
                if (dm.IsVirtual)
                    continue;

                VM_Upload_Item u = new VM_Upload_Item() { Dev = dm };
                frm.x_VM.MyList.Add(u);
            }

            foreach (Cfg_DeviceMios dm in ds.OfType<Cfg_DeviceMios>())
            {
                if (dm.IsVirtual)
                    continue;

                VM_Upload_Item u = new VM_Upload_Item() { Dev = dm };
                frm.x_VM.MyList.Add(u);
            }

            frm.ShowDialog();
        }

        #endregion

        /// <summary>
        /// Does nothing without an open project. A parameter that is not an Ixneren device falls
        /// through without any action.
        /// </summary>
        public void Exe_SyncRunningBootConfig(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (x_VM.IsProjectOpen == false)
                return;

            // With a parameter, only that Ixneren device is synced silently and the result goes
            // back to the config control. Without one, the status dialog runs for every selected
            // device.
            if(e.Parameter != null)
            {
                Cfg_DeviceIxneren dm = e.Parameter as Cfg_DeviceIxneren;
                if(dm is not null)
                {
                    // Runs on the calling thread. The result is written back to the sending config
                    // control, and only a failure is logged.
                    bool rVal = dm.CopyRunningConfigToBoot();

                    (sender as Con_DeviceConfig).ConfigSyncSuccess = rVal;
                    if(!rVal)
                    {
                        App_Global.AddLog(new Log_UserCmdFailed(E_Log_UserCommand.DevConfigRunningBootSync));
                    }
                    return;
                }
            }
            else
            {
                // The status dialog works on condev's current multi-selection.
                Window form = new Form_ConfigSyncStatus(condev.VM.SelectedDevices);
                form.Owner = Application.Current.MainWindow;
                form.ShowDialog();
            }

        }

        /// <summary>
        /// Enabled exactly when a project is open; Handled stops the query from routing further.
        /// </summary>
        public void CanExe_SyncRunningBootConfig(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            if (x_VM.IsProjectOpen == false)
            {
                e.CanExecute = false;
                e.Handled = true;
                return;
            }

            e.CanExecute = true;
            e.Handled = true;
        }

        private void Exe_ShowPassword(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (x_VM.IsProjectOpen == false)
                return;

            // With no login, or a level at or above Level3, the password form gets true; lower
            // levels get false.
            if (App_Global.CurrentLogin == null || App_Global.CurrentLogin.Permission.Level >= PermissionsLevels.Level3)
            {
                FM_DevicePasswords(true);
            }
            else
            {
                FM_DevicePasswords(false);
            }
        }

        /// <summary>
        /// Same rule as password viewing: no login, or a level at or above Level3, enables the
        /// command.
        /// </summary>
        public void CanExe_HasAdminAccess(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            if (App_Global.CurrentLogin == null || App_Global.CurrentLogin.Permission.Level >= PermissionsLevels.Level3)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
            e.Handled = true;
        }

        public void Exe_CertificateUpdate(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            CheckCertificateUpdate(false);
        }

        /// <summary>
        /// Same permission rule as CanExe_HasAdminAccess.
        /// </summary>
        public void CanExe_CertificateUpdate(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            if (App_Global.CurrentLogin == null || App_Global.CurrentLogin.Permission.Level >= PermissionsLevels.Level3)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
            e.Handled = true;
        }

        #region Status Methods
        /// <summary>
        /// Only Ixneren and Mios selections open a status tab; other device types are ignored.
        /// </summary>
        private void Exe_ShowStatus(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (x_VM.IsProjectOpen == false)
                return;

            if (condev.VM.SelectedDevice is Cfg_DeviceIxneren dm)
            {
                Device_OpenStatus(dm);
                return;
            }

            if (condev.VM.SelectedDevice is Cfg_DeviceMios ds)
            {
                Device_OpenStatus(ds);
                return;
            }
        }

        private void Exe_ShowLastStatus(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (x_VM.IsProjectOpen == false)
                return;

            // Last status needs a loaded device and its saved status file; only Ixneren devices
            // then open it.
            if (condev.VM.SelectedDevice.IsLoaded == false || File.Exists(condev.VM.SelectedDevice.StatusFilenameFull) == false)
            {
                WPFMessageBox.Show(this, TM_Text.NoLastStatusData);
                return;
            }

            if (condev.VM.SelectedDevice is Cfg_DeviceIxneren dm)
            {
                Device_OpenLastStatus(dm);
                return;
            }

        }

        /// <summary>
        /// Runs Dev_StatusAny.NewDevice on a worker thread for the "control" entry's VM.Dev and
        /// stores the result in the same dictionary under "dany". The caller must set VM.Dev first.
        /// An exception in DoWork reaches completedHandler as e.Error.
        /// </summary>
        private void OpenStatus_async(Dictionary<string, object> bw_ctx, RunWorkerCompletedEventHandler completedHandler)
        {
            BackgroundWorker bw = new BackgroundWorker();

            bw.DoWork += (object sender, DoWorkEventArgs e) =>
            {
                Dictionary<string, object> dic = (Dictionary<string, object>)e.Argument;

                // A missing "control" key gives null here, and the error surfaces as e.Error.
                Con_DeviceStatus control = (Con_DeviceStatus)dic.FirstOrDefault(x => x.Key == "control").Value;

                Console.WriteLine($"Device_OpenStatus(1): {DateTime.Now:mm:ss:ffff}");
                Dev_StatusAny dany = Dev_StatusAny.NewDevice(control.VM.Dev);
                dic.Add("dany", dany);

            };

            bw.RunWorkerCompleted += completedHandler;

            bw.RunWorkerAsync(bw_ctx);
        }

        /// <summary>
        /// Builds the last-status tab synchronously from saved data, passing true to NewDevice. An
        /// existing status tab for the device is reused.
        /// </summary>
        private void Device_OpenLastStatus(Cfg_DeviceIxneren dm)
        {
            FrameworkElement frm = TabControlManager.GetControl(dm, TabControls.StatusTab);
            if (frm != null)
            {
                TabControlManager.OpenControl(frm);
                return;
            }

            Con_DeviceStatus ctrl = new();

            ctrl.VM.Dev = dm;
            ctrl.VM.DevIxneren = dm;


            try
            {
                // Subscribing before the screen shows means closing it re-enables this window.
                IXNEREN.Share.Form_ProcessScreen.OnProcessScreen_Closed += Form_OnProcessScreen_Closed;
                IXNEREN.Share.Form_ProcessScreen.ShowDialog();
                this.IsEnabled = false;


                ctrl.VM.DevAny = Dev_StatusAny.NewDevice(dm,true);


                TabControlManager.OpenControl(ctrl, dm, TabControls.StatusTab, $"{TM_Text.Status}\n{(dm as Cfg_DeviceIp).Ip} [{dm.Product}]");
            }
            catch
            {
                IXNEREN.Share.Form_ProcessScreen.CustomWindowClose();
                IXNEREN.Share.MessageBox.WPFMessageBox.Show(this, TM_Text.StatusReadingError);
                if (x_dock.Children.Contains(ctrl))
                    x_dock.Children.Remove(ctrl);
            }
        }

        /// <summary>
        /// Opens the live status tab for an Ixneren device. The status is read on a background
        /// worker while the process screen is shown. On a read error the user can choose the last
        /// saved status instead.
        /// </summary>
        private void Device_OpenStatus(Cfg_DeviceIxneren dm)
        {
            Dictionary<string, object> bw_ctx;

            FrameworkElement frm = TabControlManager.GetControl(dm, TabControls.StatusTab);
            if (frm != null)
            {
                TabControlManager.OpenControl(frm);
                return;
            }

            Con_DeviceStatus ctrl = new();

            ctrl.VM.DevIxneren = dm;

            try
            {
                IXNEREN.Share.Form_ProcessScreen.OnProcessScreen_Closed += Form_OnProcessScreen_Closed;
                IXNEREN.Share.Form_ProcessScreen.ShowDialog();
                this.IsEnabled = false;

                // A read already running for this device is not started twice; the window stays
                // disabled until the process screen closes.
                if (readStatus_list.Contains(dm))
                    return;

                bw_ctx = new Dictionary<string, object>();

                bw_ctx.Add("control", ctrl);

                ctrl.VM.Dev = dm;

                // Added before the worker starts and removed first in the completion handler, so
                // every outcome clears the entry.
                readStatus_list.Add(dm);


                OpenStatus_async(bw_ctx, (object sender, RunWorkerCompletedEventArgs e) =>
                {
                    readStatus_list.Remove(dm);

                    // Any state other than "Opened" or "Opening" means the screen was closed
                    // during the read, so the result is dropped.
                    if (IXNEREN.Share.Form_ProcessScreen.InternalState != "Opened" && IXNEREN.Share.Form_ProcessScreen.InternalState != "Opening")
                    {
                        IXNEREN.Share.Form_ProcessScreen.CustomWindowClose();
                        return;
                    }

                    if (e.Error != null)
                    {
                        // The saved-data check uses the currently selected device's status file.
                        if (condev.VM.SelectedDevice.IsLoaded == false || File.Exists(condev.VM.SelectedDevice.StatusFilenameFull) == false)
                        {
                            IXNEREN.Share.Form_ProcessScreen.CustomWindowClose();
                            WPFMessageBox.Show(this, TM_Text.NoLastStatusData);
                            return;
                        }


                        IXNEREN.Share.Form_ProcessScreen.CustomWindowClose();
                        // Only Yes loads the saved status; No and Cancel both return with the
                        // screen already closed.
                        if (WPFMessageBox.Show(this, TM_Text.Question_StatusReadingError, TM_Text.Label_StatusReadingError, IXNEREN.Share.MessageBox.MessageBoxButton.YesNoCancel, System.Windows.MessageBoxImage.Question) == IXNEREN.Share.MessageBox.MessageBoxResult.Yes)
                        {
                            try
                            {
                                ctrl.VM.DevAny = Dev_StatusAny.NewDevice((Cfg_Device)dm, true);
                                TabControlManager.OpenControl(ctrl, dm, TabControls.StatusTab, $"{TM_Text.Status}\n{(dm as Cfg_DeviceIp).Ip} [{dm.Product}]");
                            }
                            catch
                            {
                                // A failure here breaks into the debugger only when one is
                                // attached; otherwise no tab opens and nothing is shown.
                                if (Debugger.IsAttached)
                                    Debugger.Break();
                            }

                        }

                        return;
                    }

                    Console.WriteLine($"Device_OpenStatus(2): {DateTime.Now:mm:ss:ffff}");
                    // Reads the result that the worker stored under "dany".
                    ctrl.VM.DevAny = (Dev_StatusAny)bw_ctx.FirstOrDefault(x => x.Key == "dany").Value;
                    Console.WriteLine($"Device_OpenStatus(3): {DateTime.Now:mm:ss:ffff}");

                    TabControlManager.OpenControl(ctrl, dm, TabControls.StatusTab, $"{TM_Text.Status}\n{(dm as Cfg_DeviceIp).Ip} [{dm.Product}]");
                });


            }
            catch
            {
                IXNEREN.Share.Form_ProcessScreen.CustomWindowClose();
                IXNEREN.Share.MessageBox.WPFMessageBox.Show(this, TM_Text.StatusReadingError);
                if (x_dock.Children.Contains(ctrl))
                    x_dock.Children.Remove(ctrl);
            }
        }

        /// <summary>
        /// BeginInvoke queues the re-enable on the window's dispatcher, whichever thread raises the
        /// event. The handler then unsubscribes, so each subscription serves one close.
        /// </summary>
        private void Form_OnProcessScreen_Closed(IXNEREN.Share.Form_ProcessScreen form)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.IsEnabled = true;
            }));


            IXNEREN.Share.Form_ProcessScreen.OnProcessScreen_Closed -= Form_OnProcessScreen_Closed;
        }

        private void Device_OpenStatus(Cfg_DeviceMios dm)
        {
            Con_DeviceStatus ctrl = new();


            // Unlike the Ixneren overload, this one does not look for an existing tab and reads
            // synchronously on the UI thread.
            TabControlManager.OpenControl(ctrl, dm, TabControls.StatusTab, $"{TM_Text.Status}\n{dm.Description} [{dm.Product}]");

                try
                {
                    // If reading fails, the tab that was already opened is removed again.
                    ctrl.VM.Dev = dm;
                    ctrl.VM.DevAny = Dev_StatusAny.NewDevice(dm);
                }
                catch
                {
                    IXNEREN.Share.MessageBox.WPFMessageBox.Show(this, TM_Text.StatusReadingError);
                    x_dock.Children.Remove(ctrl);
                }
            }
        #endregion

        /// <summary>
        /// Opens the configuration of the selected device. A device that is not loaded first needs
        /// the user to accept a full download, and only Ixneren or Mios devices are offered one.
        /// </summary>
        void open_configure()
        {
            if (condev.VM.SelectedDevice == null)
                return;


            // An unloaded configuration can only be opened after downloading everything. Device
            // types other than Ixneren or Mios cannot be opened in that state.
            if (condev.VM.SelectedDevice.IsLoaded == false)
            {
                if (condev.VM.SelectedDevice is Cfg_DeviceIxneren || condev.VM.SelectedDevice is Cfg_DeviceMios)
                {
                    // No and Cancel both abort without opening anything.
                    if (WPFMessageBox.Show(this, TM_Text.Question_ConfigNotLoaded, TM_Text.Label_ConfigNotLoaded, IXNEREN.Share.MessageBox.MessageBoxButton.YesNoCancel, System.Windows.MessageBoxImage.Question) == IXNEREN.Share.MessageBox.MessageBoxResult.Yes)
                    {
                        Download_All();
                    }
                    else
                        return;
                }
                else
                    return;

            }


            if (condev.VM.SelectedDevice is not null)
            {
                Device_OpenConfig(condev.VM.SelectedDevice, false);
            }
        }

        private void Exe_QuickConfig(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (x_VM.IsProjectOpen == false)
                return;

            // Every open config tab must close first; if CloseAllControls returns false, quick
            // configuration does not start.
            if (TabControlManager.CloseAllControls(TabControls.ConfigTab) == false)
                return;

            Form_Quick form = new Form_Quick() { Owner = (Window)this };
            form.ShowDialog();
            // Runs after the modal quick form has closed.
            LastClosedRecovery();
        }

        private void SearchMiosConfig()
        {
        }
        #endregion
    }
}
