using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Effects;
using IXNEREN.Controls;
using IXNEREN.Projects;
using IXNEREN.Share.MessageBox;
using IXNEREN.Simuland4.Tools;
using IXNEREN.Share;
using IXNEREN.Translates;
using Syncfusion.Data.Extensions;
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Tools.Controls;
using System.Windows.Interop;
using Syncfusion.SfSkinManager;
using Com = IXNEREN.Simuland4.Forms.Form_Main;
using ShareIxneren.Interfaces;
using TopologyGraphic.Global;
using FormMessageBox = IXNEREN.Share.MessageBox.WPFMessageBox;
using MB = System.Windows.MessageBox;
using MessageBoxResult = IXNEREN.Share.MessageBox.MessageBoxResult;
using MessageBoxButton = IXNEREN.Share.MessageBox.MessageBoxButton;
using MessageBoxImage = System.Windows.MessageBoxImage;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Main form
    /// </summary>
    public partial class Form_Main : RibbonWindow
    {
        #region Private Methods

        /// <summary>
        /// occurs by pressing ShowConfigCommand key button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Model_BlockConfigureClick(object sender, BlockClickEventArgs e)
        {
            // find project device by id from clicked topology device or mio device
            Cfg_Device projectDevice = App_Global.CurrentProject.Devices2.OfType<Cfg_Device>()
                .Where(w => w.Id.Equals(e.Device.Id)).SingleOrDefault();

            // check if not found, quit it
            if (projectDevice == null)
                return;

            // open device config using zero mode flag
            Device_OpenConfig(projectDevice, false);
        }

        /// <summary>
        /// occurs by pressing ShowStatusCommand key button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Model_BlockStatusClick(object sender, BlockClickEventArgs e)
        {
            // find project device by id from clicked topology device or mio device
            Cfg_Device projectDevice = App_Global.CurrentProject.Devices2.OfType<Cfg_Device>()
                .Where(w => w.Id.Equals(e.Device.Id)).SingleOrDefault();

            // check if not found, quit it
            if (projectDevice == null)
                return;

            // check if device is master, which has mios attached to him
            if (projectDevice is Cfg_DeviceIxneren)
            {
                // cast to masterDevice
                Cfg_DeviceIxneren device = (Cfg_DeviceIxneren)projectDevice;

                // show status of found master device
                Device_OpenStatus(device);
            }

            // check if device is mios
            else if (projectDevice is Cfg_DeviceMios)
            {
                // cast to mios
                Cfg_DeviceMios device = (Cfg_DeviceMios)projectDevice;

                // show status of found mios device
                Device_OpenStatus(device);
            }
        }

        /// <summary>
        /// occurs by pressing ShowPropertiesCommand key button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Model_BlockPropertiesClick(object sender, BlockClickEventArgs e)
        {
            // find project device by id from clicked topology device or mio device
            Cfg_DeviceIp projectDevice = App_Global.CurrentProject.Devices2.OfType<Cfg_DeviceIp>()
                .Where(w => w.Id.Equals(e.Device.Id)).SingleOrDefault();

            // check if not found, quit it
            if (projectDevice == null)
                return;

            // open device status
            OpenDeviceProperties(sender, new RoutedEventArgs(Mouse.MouseDownEvent, projectDevice));
        }

        /// <summary>
        /// occurs by pressing Restart button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Model_BlockDeviceRestartClick(object sender, BlockClickEventArgs e)
        {
            // find project device by id from clicked topology device or mio device
            Cfg_DeviceIp projectDevice = App_Global.CurrentProject.Devices2.OfType<Cfg_DeviceIp>()
                .Where(w => w.Id.Equals(e.Device.Id)).SingleOrDefault();

            // check if not found, quit it
            if (projectDevice == null)
                return;

            // prepare event arguments with selected project device
            RoutedEventArgs args = new RoutedEventArgs(null, projectDevice);

            // restart device
            condev_RestartDevice(sender, args);
        }

        /// <summary>
        /// event for topology rename
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Model_TopologyRenameClick(object sender, BlockClickEventArgs e)
        {
            if (e.Topology != null)
            {
                // Label is read by reflection, so any topology type with a string Label property
                // can rename its tab; without one nothing happens.
                System.Reflection.PropertyInfo prop = e.Topology.GetType().GetProperty("Label");
                if (prop != null)
                {
                    // abtain header
                    String header = (String)prop.GetValue(e.Topology, null);

                    // rename tab by it
                    TabControlManager.RenameTitle(e.Topology, TabControls.TopologyTab, header);
                }
            }
        }

        /// <summary>
        /// occurs when is a new upgrade fw via Lan used
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NewUpgradeFirmware_Click(object sender, RoutedEventArgs e)
        {
            // init dialog window
            Window dialogWindow = new Form_NewUpgradeLan();

            // set owner
            dialogWindow.Owner = this;

            // show window modal
            dialogWindow.ShowDialog();
        }

        private void UpgradeFirmware_Click(object sender, RoutedEventArgs e)
        {
            NewUpgradeFirmware_Click(sender, e);
        }

        /// <summary>
        /// PropertyChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VM_PropertyChanged2(object sender, PropertyChangedEventArgs e)
        {
            // selected device
            if (e.PropertyName.Equals("SelectedDevice"))
            {
                // IsDeviceSelected follows SelectedDevice and drives the Devices ribbon group.
                var selected = condev.VM.SelectedDevice;
                x_VM.IsDeviceSelected = (selected != null);
            }
        }

        private void SetToolActionList()
        {
            // create binding
            Binding binding = new Binding("ActionList");
            // The tool list's ActionList is bound one-way into the device list's tool items.
            binding.Source = _toolList;
            binding.Mode = BindingMode.OneWay;

            // set binding to visible bool
            BindingOperations.SetBinding(condev, Con_DeviceList.SourceToolItemsProperty, binding);
        }


        #endregion

        #region Project Methods

        /// <summary>
        /// opens project
        /// </summary>
        /// <param name="p"></param>
        /// <param name="ignoreMessageBoxes"></param>
        private void OpenProject(Cfg_ProjectSmall p, bool ignoreMessageBoxes = false)
        {
            // setup current project
            App_Global.SelectedProjectSmall = p;

            // open project to current
            try
            {
                // If Create throws, CloseProject resets the ribbon and globals, so the window
                // never stays half-open with a null project.
                App_Global.CurrentProject = Cfg_Project.Create(App_Global.SelectedProjectSmall.ProjectName, App_Global.SelectedProjectSmall.ProjectDirFull);
            }
            catch (Exception e)
            {
                if (!ignoreMessageBoxes)
                    FormMessageBox.Show(this, e.Message, TM_Text.CreateError, MessageBoxButton.OK, MessageBoxImage.Error);
                CloseProject();
                return;
            }

            // The topology core is created before Load so the project loads into a fresh core.
            _topologyCore = new Topology.TopologyCore();

            // add topology model into current project
            App_Global.CurrentProject.TopologyGraphicModel = TopologyGraphic.Global.Model.Instance;

            // load current project
            try
            {
                App_Global.CurrentProject.Load();
                App_Global.CurrentProject.Logs.FileLoad();
            }
            catch (ProjectAlreadyRunningException ex)
            {
                // The process screen is closed before the message box, so the error is not hidden
                // behind it.
                Form_ProcessScreen.CustomWindowClose();
                if (!ignoreMessageBoxes)
                    FormMessageBox.Show(this, ex.Message, TM_Text.LoadError, MessageBoxButton.OK, MessageBoxImage.Error);
                // This flag is set only for an already running project; every other load failure
                // leaves it untouched, and a successful load clears it below.
                App_Global.ProjectAlreadyOpen = true;
                CloseProject();
                return;
            }
            catch (Exception ex)
            {
                Form_ProcessScreen.CustomWindowClose();
                if (!ignoreMessageBoxes)
                    FormMessageBox.Show(this, ex.Message, TM_Text.LoadError, MessageBoxButton.OK, MessageBoxImage.Error);
                CloseProject();
                return;
            }
            // Reached only after Load and the log file load both succeeded.
            App_Global.ProjectAlreadyOpen = false;

            // create bindings
            conEv = null;

            // A new log list is made per open, and its Visibility drives LoggingWindowVisibility
            // on the view model.
            conlog = new Con_LogList();
            Binding bindLoggingSourceVisibility = new Binding("Visibility") { Source = conlog };

            BindingOperations.SetBinding(x_VM, VM_MainForm.LoggingWindowVisibilityProperty, bindLoggingSourceVisibility);

            // set tool action list toolbar
            SetToolActionList();

            // set defautlt start id, in it way to be sure, that id are unique for whole configuration
            if (App_Global.CurrentProject.Devices2.Count > 0)
                C_ShareGlobal.StartId = App_Global.CurrentProject.Devices2.Select(x => x.Id).Max() + 1;

            // set visibility to home page
            x_VM.IsProjectOpen = true;
            x_VM.Vis_Projects = Visibility.Collapsed;
            x_VM.Vis_Project = Visibility.Visible;
            // Shows the Project tab instead of the project list; CloseProject reverses these three
            // settings.
            x_ribbon.SelectedItem = x_Project;

            // open device control
            TabControlManager.OpenControl(
                condev,
                x_Project,
                TabControls.DeviceListTab,
                TM_Text.DeviceList);

            // change close mode to disabled
            DockingManager.SetCanClose(condev, false);

            // dobrani dat
            if (App_Global.CurrentLogin.UseOwnPermissions)
                App_Global.CurrentProject.LoadPermissions(App_Global.CurrentLogin.OwnPermissionsFile, App_Global.CurrentLogin.Username);
            else
                App_Global.CurrentProject.LoadPermissions();
            // The device list gets the project only after permissions are loaded.
            condev.VM.Project = App_Global.CurrentProject;

            x_showKeysBtn.IsSelected = false;

            // ShowLogWindow reads condev.VM.Project, so it must run after the project is assigned
            // to condev.
            ShowLogWindow(true);

            // These handlers are added on every open and CloseProject removes them, so the shared
            // model holds one subscription per open project.
            TopologyGraphic.Global.Model.Instance.BlockConfigureClick += new TopologyGraphic.Delegates.BlockClickEventHandler(Model_BlockConfigureClick);
            TopologyGraphic.Global.Model.Instance.BlockStatusClick += new TopologyGraphic.Delegates.BlockClickEventHandler(Model_BlockStatusClick);
            TopologyGraphic.Global.Model.Instance.BlockPropertiesClick += new TopologyGraphic.Delegates.BlockClickEventHandler(Model_BlockPropertiesClick);
            TopologyGraphic.Global.Model.Instance.BlockDeviceRestartClick += new TopologyGraphic.Delegates.BlockClickEventHandler(Model_BlockDeviceRestartClick);
            TopologyGraphic.Global.Model.Instance.TopologyRenameClick += new TopologyGraphic.Delegates.BlockClickEventHandler(Model_TopologyRenameClick);

            conlabels = new Con_LabelList();
            conlabels.VM.Owner = this;
            conlabels.VM.Devices = App_Global.CurrentProject.Devices2;

            // Opening the project must not count as a change, so all flags start cleared.
            ResetAnyChange(false);

            // add user access log
            App_Global.CurrentProject.Devices2.CollectionChanged += Devices2_CollectionChanged;
            App_Global.AddLog(new Log_UserCmdExecute(E_Log_UserCommand.ProjectOpen));
            // Master devices are checked first; a single warning is shown either way, and the mios
            // check runs only when no master needs a firmware check.
            if (condev.VM.MyList.Where(x => x is Cfg_DeviceIxneren).Any(x => ((x as Cfg_DeviceIxneren).FwVerStatus == FwVersionStatus.CriticalVersionAvailable)))
            {
                if (!ignoreMessageBoxes)
                {
                    WPFMessageBox.Show(this, TM_Text.UpgradeFwIsRequired, TM_Text.Simuland,
                   MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                }
            }
            else if (condev.VM.MyList.Where(x => x is Cfg_DeviceMios).Any(x => ((x as Cfg_DeviceMios).FwVerStatus == FwVersionStatus.CriticalVersionAvailable)))
            {
                if (!ignoreMessageBoxes)
                {
                    WPFMessageBox.Show(this, TM_Text.UpgradeFwIsRequired, TM_Text.Simuland,
                   MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                }
            }

            // run resolver command
            _CommandResolver = new InstanceCommandResolver(App_Global.SelectedProjectSmall);
            // The resolver starts only after the project has fully loaded.
            x_Project.IsChecked = true;
        }

        /// <summary>
        /// Event of new topology, which is going to be restored on base of removed mioses 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Devices2_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only additions are handled; removals, resets and moves do nothing. Mios devices in
            // NewItems are skipped by OfType.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // A single backup manager serves every master device added in one change.
                var backupManager = new BackupManager(App_Global.CurrentProject);
                // try to load backup because of removed mios(es)
                foreach (var item in e.NewItems.OfType<Cfg_DeviceIxneren>())
                {
                    // restore device backups based on parent master device serial
                    backupManager.RestoreRemovedDeviceBackupsBaseOnDeviceSerial(item);
                }
            }
        }

        /// <summary>
        /// show log window
        /// </summary>
        /// <param name="visibility"></param>
        /// <returns></returns>
        private bool ShowLogWindow(bool visibility)
        {
            // Any failure opening or hiding the log tab is reported only as false.
            try
            {
                // should be log control visible by user choice
                if (visibility)
                {
                    // show log control
                    TabControlManager.OpenControlNoFocus(
                        conlog,
                        x_Project,
                        TabControls.LogTab,
                        TM_Text.Logs,
                        DockState.Dock);

                    // set location and height
                    DockingManager.SetSideInDockedMode(conlog, DockSide.Bottom);
                    // Both the current and the previous docked height are set to 150, so the
                    // bottom log pane opens at that height.
                    DockingManager.SetDesiredHeightInDockedMode(conlog, 150);
                    DockingManager.SetPreviousDesiredHeightInDockedMode(conlog, 150);

                    // set source for grid
                    conlog.VM.MyLogs = condev.VM.Project.Logs.Rows;

                    // set log file name output
                    conlog.VM.LogFile = String.Format("{0}/log.csv", condev.VM.Project.Logs.LogDir);
                }

                // hide log control
                else
                {
                    TabControlManager.HideControl(conlog);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// get value of any unsaved change in working project
        /// </summary>
        /// <returns></returns>
        private Boolean GetAnyChange()
        {
            // Non-short-circuit | evaluates every flag, including the Devices2 scan, even when an
            // earlier one is already true; the result is the same as with ||.
            return Model.Instance.AnyChange
               | App_Global.CurrentProject.AnyChange | App_Global.CurrentProject.InDevelopmentDeviceWasRemoved
               | App_Global.CurrentProject.Devices2.Any(x => x.AnyChanges);
        }

        /// <summary>
        /// reset change value for project and all nested items in it
        /// </summary>
        /// <param name="flag"></param>
        private void ResetAnyChange(Boolean flag = false)
        {
            // The flag applies to the model and the project, but device flags are always cleared,
            // whatever the flag is.
            Model.Instance.AnyChange = flag;
            App_Global.CurrentProject.AnyChange = flag;
            foreach (Cfg_Device d in App_Global.CurrentProject.Devices2)
            {
                d.AnyChanges = false;
            }
        }

        /// <summary>
        /// saves current project
        /// </summary>
        /// <param name="askToSave"></param>
        /// <returns></returns>
        private Boolean SaveProject(Boolean askToSave)
        {
            App_Global.AddLog(new Log_UserCmdExecute(E_Log_UserCommand.ProjectSave));
            if (App_Global.CurrentProject != null)
            {
                // save all topology tabs to topology
                try
                {
                    // Topology and config tabs are flushed into the project before GetAnyChange is
                    // read, so edits still held in open tabs count as changes. Any exception here
                    // is passed on to the caller and the save stops.
                    Form_ProcessScreen.ShowDialog();

                    //save topology to disk if opened
                    foreach (var ctrl in TabControlManager.OfType(TabControls.TopologyTab))
                    {
                        ((TopologyGraphic.Controls.GraphicControl)ctrl).SaveChanges();
                    }

                    // save device configuration tabs after checking
                    foreach (var tab in TabControlManager.OfType(TabControls.ConfigTab).OfType<Con_DeviceConfig>())
                        tab.Save(true);
                }
                finally
                {
                    // The process screen is closed in finally, so it never stays open when a tab
                    // save throws.
                    Form_ProcessScreen.CustomWindowClose();
                }

                // now topology is saved, so we can test for any change
                // ask to save
                if (GetAnyChange())
                {
                    // The switch is on a constant, so only the Yes branch ever runs; askToSave
                    // does not change the outcome, and whenever a change is pending the project is
                    // saved without a prompt.
                    switch (MessageBoxResult.Yes)
                    {
                        case MessageBoxResult.Yes:
                            App_Global.CurrentProject.Save();
                            // The running assembly version is stamped into the small project
                            // record, and that record is saved after the full project.
                            App_Global.SelectedProjectSmall.Version4 = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                            App_Global.SelectedProjectSmall.Save();
                            // Flags are cleared only after a successful save; if Save throws, they
                            // stay set and the caller reports the error.
                            ResetAnyChange(false);
                            return true;
                        case MessageBoxResult.No:
                            return true;
                        default:
                            return false;
                    }
                }
            }
            // With no open project, or nothing changed, saving counts as success.
            return true;
        }

        /// <summary>
        /// Close project, release resources
        /// </summary>
        private void CloseProject()
        {
            // Logged before the globals are reset, while the current project is still reachable
            // for the log.
            App_Global.AddLog(new Log_UserCmdExecute(E_Log_UserCommand.ProjectClose));
            // set visibility to project manager
            x_VM.IsProjectOpen = false;
            x_VM.Vis_Projects = Visibility.Visible;
            x_VM.Vis_Project = Visibility.Collapsed;
            x_ribbon.SelectedItem = x_Projects;

            // The topology model is cleared before the project is closed.
            Model.Instance.Clear();
            TopologyGraphic.Global.Model.Instance.BlockConfigureClick -= new TopologyGraphic.Delegates.BlockClickEventHandler(Model_BlockConfigureClick);
            TopologyGraphic.Global.Model.Instance.BlockStatusClick -= new TopologyGraphic.Delegates.BlockClickEventHandler(Model_BlockStatusClick);
            TopologyGraphic.Global.Model.Instance.BlockPropertiesClick -= new TopologyGraphic.Delegates.BlockClickEventHandler(Model_BlockPropertiesClick);
            TopologyGraphic.Global.Model.Instance.BlockDeviceRestartClick -= new TopologyGraphic.Delegates.BlockClickEventHandler(Model_BlockDeviceRestartClick);
            TopologyGraphic.Global.Model.Instance.TopologyRenameClick -= new TopologyGraphic.Delegates.BlockClickEventHandler(Model_TopologyRenameClick);
            
            // setup current project
            App_Global.SelectedProjectSmall = null;
            // The handler is removed before the reference is nulled; after this the project cannot
            // be reached to unsubscribe.
            App_Global.CurrentProject?.Close(); // file file system watchers, deinitialize file smager
            if (App_Global.CurrentProject != null)
                App_Global.CurrentProject.Devices2.CollectionChanged -= Devices2_CollectionChanged;
            App_Global.CurrentProject = null;

            // Focus returns to the project list.
            conprj.FocusMe();

            // stop resolver if exists
            if (_CommandResolver != null)
            {
                // Stops the resolver started in OpenProject so it does not run against a closed
                // project.
                _CommandResolver.Stop();
                _CommandResolver = null;
            }
        }

        /// <summary>
        /// Close all tabs
        /// </summary>
        /// <returns></returns>
        private bool CloseAllTabs()
        {
            // If any config tab refuses to close, topology tabs are neither saved nor closed.
            if (!TabControlManager.CloseAllControls(TabControls.ConfigTab))
                return false;

            // save all topology tabs to topology
            foreach (var ctrl in TabControlManager.OfType(TabControls.TopologyTab))
            {
                ((TopologyGraphic.Controls.GraphicControl)ctrl).SaveChanges();
            }

            // close all topology tabs
            if (!TabControlManager.CloseAllControls(TabControls.TopologyTab))
                return false;

            // True only when all config and topology tabs closed.
            return true;
        }

        #endregion

        #region Project Menu Options Button Events

        private void SaveProjectMenuButton_Click(object sender, RoutedEventArgs e)
        {
            Boolean ok;
            try
            {
                ok = SaveProject(false);
            }
            catch (Exception exception)
            {
                // The failure is written to the project log; CurrentProject is expected to be set,
                // since the save button is shown only with an open project.
                App_Global.CurrentProject.Logs.Add(new Log_UserCmdFailed(E_Log_UserCommand.ProjectSave));
                FormMessageBox.Show(this, exception.Message, TM_Text.SaveError, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (ok)
            {
                WPFMessageBox.Show(this, TM_Text.Saved,
                "SIMULand", MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
            }
            else
            {
                WPFMessageBox.Show(this, TM_Text.NotSaved,
                "SIMULand", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
            }
        }

        private void CloseProjectMenuButton_Click(object sender, RoutedEventArgs e)
        {
            // Tabs are closed first so their content is flushed into the project before saving.
            if (!CloseAllTabs())
                return;

            Boolean ok;
            Boolean canExit;

            try
            {
                ok = SaveProject(true);
            }
            catch (Exception exception)
            {
                App_Global.CurrentProject.Logs.Add(new Log_UserCmdFailed(E_Log_UserCommand.ProjectSave));
                FormMessageBox.Show(this, exception.Message, TM_Text.SaveError, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            try
            {
                // Any error while checking boot sync silently cancels the close, after the save
                // has already run.
                canExit = this.AllDevicesHaveSyncedRunningBoot(this.condev.VM.MyList.ToList());
            }
            catch (Exception)
            {
                return;
            }

            // Unsynced devices need explicit OK to go on; Cancel keeps the project open even
            // though it was already saved.
            if (!canExit)
            {
                if (WPFMessageBox.Show(this, TM_Text.SyncWarningPrompt_WindowMessage,
                TM_Text.SyncWarningPrompt_WindowCaption, MessageBoxButton.OKCancel, MessageBoxImage.Warning) != MessageBoxResult.OK)
                    return;
            }

            // The project closes only after a successful save.
            if (ok)
            {
                CloseProject();
            }
        }

        private void ConfigProjectMenuButton_Click(object sender, RoutedEventArgs e)
        {
            Form_ProjectSettingsEdit frm = new Form_ProjectSettingsEdit();
            frm.Owner = this;

            // The dialog edits a copy, so cancelling leaves the project options unchanged.
            frm.VM.UserViewDevice = App_Global.CurrentProject.Options.UserViewDevice.Copy();
            frm.ShowDialog();
            // IsClosed is treated as confirmation; otherwise the edit is discarded.
            if (!frm.VM.IsClosed)
                return;
            // The edited copy replaces the project setting.
            App_Global.CurrentProject.Options.UserViewDevice = frm.VM.UserViewDevice;
            App_Global.CurrentProject.AnyChange = true;
        }

        private void FM_DevicePasswords(bool canChangePassword)
        {
            var passDlg = new Form_DevPasswords(canChangePassword);
            passDlg.Owner = this;
            // Only master devices are listed for password editing.
            foreach (var d in App_Global.CurrentProject.Devices2.OfType<Cfg_DeviceIxneren>())
            {
                var row = new VM_DevPasswords_Row();
                row.Device = d;
                row.Auth = d.Authentification;
                passDlg.x_VM.Devices.Add(row);
            }
            passDlg.ShowDialog();
            // Nothing is written back unless the dialog was confirmed.
            if (!passDlg.x_VM.IsClosed)
                return;

            // shift results back to devices
            foreach (var d in passDlg.x_VM.Devices)
            {
                d.Device.Authentification = d.Auth;
                // Every listed device is marked changed, even if its password did not change.
                d.Device.AnyChanges = true;
            }
        }

        private void FM_Usb()
        {
            // The process screen covers the Usb form's construction and is closed before the modal
            // dialog is shown.
            Form_ProcessScreen.ShowDialog();
            Form_Usb w = new Form_Usb();
            w.Owner = this;
            // Privileges are copied once when the form opens; later changes on the main view model
            // do not reach it.
            w.VM.HasUserPrivileges = x_VM.HasUserPrivileges;
            Form_ProcessScreen.CustomWindowClose();
            w.ShowDialog();
        }
        #endregion

        #region Devices methods

        /// <summary>
        /// occurs when an user wants to add a new device
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void click_Device_Add(object sender, RoutedEventArgs e)
        {
            Window dialogWindow = new Form_AddDevice(App_Global.CurrentProject, Form_AddDevice.FormModes.AddingMultiple);
            // The owner is the application main window, not necessarily this form.
            dialogWindow.Owner = System.Windows.Application.Current.MainWindow;
            dialogWindow.ShowDialog();
        }

        /// <summary>
        /// Check if device is selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void click_Device_IsSelected(object sender, CanExecuteRoutedEventArgs e)
        {
            // All links in the chain are checked, so the command stays disabled with no project
            // open.
            if (App_Global.CurrentProject != null && App_Global.CurrentProject.Devices2 != null
                && condev != null && condev.VM.SelectedDevice != null)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Check if any devices are selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void click_Devices_IsSelected(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App_Global.CurrentProject != null && App_Global.CurrentProject.Devices2 != null
                && condev != null && condev.VM.SelectedDevices != null && condev.VM.SelectedDevices.Count() > 0)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// occurs when an user wants to remove a device from project
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void click_Device_Remove(object sender, ExecutedRoutedEventArgs e)
        {
            // With a parameter given, the removal runs without a confirmation prompt.
            MessageBoxResult messageBoxResult = MessageBoxResult.Yes;

            // if there is no params, we works over selected items, rather over clicked item
            if (e.Parameter == null)
            {
                StringBuilder device_list = new StringBuilder();

                // Builds one confirmation line per selected device; devices with an IP also show
                // their address.
                foreach (Cfg_Device d in condev.VM.SelectedDevices)
                {
                    if (d is IDeviceIP)
                        device_list.AppendFormat(TM_Question.ReallyRemoveDevice_F2, d.Product, (d as IDeviceIP).IpString);
                    else
                        device_list.AppendFormat(TM_Question.ReallyRemoveDevice_F1, d.Product);
                    device_list.AppendLine();
                }


                messageBoxResult = FormMessageBox.Show(this, device_list.ToString(), TM_Text.DeleteDevice,
                MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes);
            }

            if (messageBoxResult != MessageBoxResult.Yes)
                return;

            foreach (Cfg_Device d in condev.VM.SelectedDevices)
            {
                if (d is Cfg_DeviceIxneren)
                {
                    // ToArray takes a snapshot, so removing from the project while iterating over
                    // the master's mios does not break the loop.
                    foreach (Cfg_DeviceMios m in ((Cfg_DeviceIxneren)d).Mioses.ToArray())
                    {
                        App_Global.CurrentProject.Devices2.Remove(m);
                        TabControlManager.CloseControl(m, null);
                    }
                }
                // The Contains check skips a device already removed earlier in this loop, e.g. a
                // mios selected together with its master.
                if (App_Global.CurrentProject.Devices2.Contains(d))
                {
                    App_Global.CurrentProject.Devices2.Remove(d);
                    TabControlManager.CloseControl(d, null);
                    try
                    {
                        // A failed file delete shows an error per device but the device stays
                        // removed from the project.
                        d.DeleteFiles();
                    }
                    catch
                    {
                        WPFMessageBox.Show(this, TM_Text.ErrorDuringRemove, TM_Text.Error,
                        MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
                    }
                }
            }
        }

        #endregion
    }


}
