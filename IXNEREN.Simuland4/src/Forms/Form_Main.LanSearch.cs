/*
 * Runs the main window's LAN device search, its project-list commands and its docking and
 * online-topology handlers. cmd_Search_Lan shows a search dialog and merges each selected non-MIOS
 * device into the current project's Devices2. It matches by serial first and IP second, and asks
 * the user how to settle conflicts. It then hands the merged devices to the device list control
 * and may start a download. The project handlers work through App_Global.Projects and the conprj
 * list control, whose view-model property changes set flags on x_VM. The docking handlers choose
 * ribbon tabs and button states from the active document's type, and _topologyOnline holds the
 * running online pollers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Input;
using DeviceGenerator;
using IXNEREN.Controls;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Share.MessageBox;
using IXNEREN.Simuland4.Topology;
using IXNEREN.Translates;
using Syncfusion.Windows.Tools.Controls;
using IXNEREN.Simuland4.Properties;
using Serilog;
using TopologyGraphic.Controls;
using TopologyGraphic.Core.Topology;
using MessageBoxButton = IXNEREN.Share.MessageBox.MessageBoxButton;
using MessageBoxResult = IXNEREN.Share.MessageBox.MessageBoxResult;

namespace IXNEREN.Simuland4.Forms
{
    public partial class Form_Main : RibbonWindow, System.Windows.Markup.IComponentConnector
    {
        // Methods

        private void cmd_Search_Lan()
        {
            App_Global.AddLog(new Log_UserCmdExecute(E_Log_UserCommand.SearchLan));
            var wndVM = new VM_SearchLan();
            var searchInLanWnd = new Form_SearchLan() { DataContext = wndVM };
            // With VPN on, the view model is published through C_VpnShare.My.SearchLan. A
            // non-master side registers a model over the project's devices with IsUserEnabled
            // false, and the master side registers no model here.
            if (x_VM.IsVpnEnabled)
            {
                //store for VPN, 
                C_VpnShare.My.SearchLan = wndVM;
                if (!x_VM.IsVpnMaster)
                {
                    var m = new M_SearchLan()
                    {
                        ProjectDevices = App_Global.CurrentProject.Devices2
                    };
                    wndVM.Register(m);
                    wndVM.IsUserEnabled = false;
                }
            }
            else
            {
                var m = new M_SearchLan()
                {
                    ProjectDevices = App_Global.CurrentProject.Devices2
                };
                wndVM.Register(m);
            }
            // ShowDialog blocks until the search window closes, so everything below works on the
            // final selection.
            searchInLanWnd.ShowDialog();
            // If the view model was not marked closed, nothing is merged. The shared VPN reference
            // is cleared on this path before leaving.
            if (!wndVM.IsClosed)
            {
                C_VpnShare.My.SearchLan = null;
                return;
            }

            // MIOS devices found on the LAN are reported and skipped. Only the other Ixneren
            // products continue into the add/update loop below.
            var cannotAdd = searchInLanWnd.VM.SelectedDevices.OfType<Cfg_DeviceIxnerenFound>().Where(x => x.IxnerenProduct == ProductIxneren.MIOS); // Mios

            // All rejected IPs go into one message box, with the heading first and then one IP per
            // line.
            if (cannotAdd.Count() > 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(TM_Text.CannotBeAdded);
                foreach (string ip in cannotAdd.Select(x => x.IpString))
                {
                    sb.AppendLine(ip);
                }

                WPFMessageBox.Show(this, sb.ToString(),
                    TM_Text.Error, MessageBoxButton.OK,
                    MessageBoxImage.Hand, MessageBoxResult.OK);
            }

            // ixneren

            var devices = searchInLanWnd.VM.SelectedDevices.OfType<Cfg_DeviceIxnerenFound>().Where(x => x.IxnerenProduct != ProductIxneren.MIOS);
            // Collects the devices that become condev's new selection and decide whether the
            // download prompt appears.
            var NewSelectedDevices = new List<Cfg_Device>();
            foreach (var device_nf in devices)
            {
                // Set only by the ReplaceIp answer. The device is still updated below but is kept
                // out of NewSelectedDevices.
                var cancel = false;
                // Looks up the existing project device by serial. SingleOrDefault throws if the
                // project holds two Ixneren devices with the same serial, so serials are expected
                // to be unique within a project.
                var newdev = App_Global.CurrentProject.Devices2.OfType<Cfg_DeviceIxneren>().Where(w => w.Serial.Equals(device_nf.Serial)).SingleOrDefault();
                // This branch handles a device that is already in the project under the same
                // serial and that the search did not flag for update. The user is asked only when
                // the IP differs. With an equal IP, neither branch below runs and the device is
                // skipped.
                if (!device_nf.IsUpdateRequired && newdev != null) // HW,SW is not changes but IP was
                {
                    if (!newdev.IpString.Equals(device_nf.IpString))
                    {
                        var ow = new Form_SearchLanOverwriteQuestion(string.Format(TM_Text.OverwriteExistingDevicesQuestion_F2, newdev.IpString, device_nf.IpString),
                                                                     TM_Text.OverwriteExistingDevicesQuestion_short, true)
                        { Owner = this };
                        ow.ShowDialog();
                        // ReplaceIp turns this into an update: IsUpdateRequired is forced to true,
                        // so the update branch below copies the new IP. That branch also renames
                        // both tabs again, so the config tab ends up with the Label_ToolConfig
                        // title.
                        if (ow.Result == DialogResult_SearchLanOverwriteQuestion.ReplaceIp)
                        {
                            TabControlManager.RenameTitle(newdev, TabControls.ConfigTab,
                                string.Format("{0}\n{1} [{2}]", TM_Text.Status, device_nf.Ip, newdev.Product));
                            TabControlManager.RenameTitle(newdev, TabControls.StatusTab,
                                string.Format("{0}\n{1} [{2}]", TM_Text.Status, device_nf.Ip, newdev.Product));
                            device_nf.IsUpdateRequired = true;
                            cancel = true;
                        }
                        else if (ow.Result == DialogResult_SearchLanOverwriteQuestion.Overwrite)
                        {
                            // Overwrite discards the old project device. Setting newdev to null
                            // with IsUpdateRequired still false routes the loop into the creation
                            // branch, which builds a fresh device from the found data.
                            TabControlManager.CloseControl(newdev, TabControls.ConfigTab);
                            TabControlManager.CloseControl(newdev, TabControls.StatusTab);
                            // the rest of the data is overwritten after the if is executed
                            App_Global.CurrentProject.Devices2.Remove(newdev);
                            newdev = null;
                        }
                        else
                        {
                            // Any other answer ends the whole command. Devices handled earlier in
                            // the loop stay changed in the project, but the selection update,
                            // SortFix and the download prompt are skipped.
                            return;
                        }
                    }
                }
                else if (newdev == null) // find device with the same IP
                {
                    // Falls back to matching by IP. Like the serial lookup, SingleOrDefault throws
                    // if two project devices share the IP.
                    newdev = App_Global.CurrentProject.Devices2.OfType<Cfg_DeviceIxneren>().Where(w => w.Ip.Equals(device_nf.Ip)).SingleOrDefault();
                    // This dialog offers Overwrite only as a way forward. Overwrite removes the
                    // device holding the IP, and any other result ends the command as above.
                    if (!device_nf.IsUpdateRequired && newdev != null)
                    {
                        var ow = new Form_SearchLanOverwriteQuestion(string.Format(TM_Text.OverwriteDevicesWithTheSameIPQuestion_F2, newdev.Serial, device_nf.Serial),
                                                                     TM_Text.OverwriteDevicesWithTheSameIPQuestion_short, false) { Owner = this };
                        ow.ShowDialog();
                        if (ow.Result == DialogResult_SearchLanOverwriteQuestion.Overwrite)
                        {
                            TabControlManager.CloseControl(newdev, TabControls.ConfigTab);
                            TabControlManager.CloseControl(newdev, TabControls.StatusTab);
                            // the rest of the data is overwritten after the if is executed
                            App_Global.CurrentProject.Devices2.Remove(newdev);
                            newdev = null;
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                // The update branch keeps the existing project device and its other configuration.
                // It refreshes only connection, protocol, description and version data from the
                // found device.
                if (device_nf.IsUpdateRequired)
                {
                    newdev.Ip = device_nf.Ip;
                    newdev.IpConn = device_nf.IpConn;
                    newdev.Protocol = device_nf.Protocol;
                    newdev.Description = device_nf.Description;
                    if (!newdev.FwVerDeviceString.Equals(device_nf.FwVerDeviceString))  // the FW was updated/downgraded outside of the Simuland
                    {
                        // A firmware string that differs from the stored one marks the device as
                        // not loaded, even when other fields are unchanged.
                        newdev.IsLoaded = false; // sets that the data still has not been downloaded.
                    }
                    newdev.FwVerDeviceString = device_nf.FwVerDeviceString;
                    // Must run while newdev still holds its old IxnerenVersion. The next line
                    // overwrites it, and the downgrade check compares old against new.
                    RefreshSNMPProtocolsIfDowngrade(newdev, device_nf);
                    newdev.IxnerenVersion = device_nf.IxnerenVersion;

                    if (!cancel)
                    {
                        NewSelectedDevices.Add(newdev);
                    }

                    // Tab renaming errors are swallowed so the loop goes on to the remaining
                    // devices.
                    try
                    {
                        TabControlManager.RenameTitle(newdev, TabControls.ConfigTab,
                            string.Format("{0}\n{1} [{2}]", TM_Text.Label_ToolConfig, newdev.Ip, newdev.Product));
                        TabControlManager.RenameTitle(newdev, TabControls.StatusTab,
                            string.Format("{0}\n{1} [{2}]", TM_Text.Status, newdev.Ip, newdev.Product));
                    }
                    catch (Exception) { }
                }
                else if (newdev == null)
                {
                    // The creation branch builds a new project object from the found product and
                    // copies its identity, version and protocol fields. It is added both to the
                    // project and to the new selection.
                    newdev = Cfg_DeviceIxneren.GetDevice(device_nf.IxnerenProduct);
                    newdev.Ip = device_nf.Ip;
                    newdev.IxnerenProduct = device_nf.IxnerenProduct;
                    newdev.IxnerenVersion = device_nf.IxnerenVersion;
                    newdev.Dev = device_nf.Dev;
                    newdev.Product = device_nf.Product;
                    newdev.ProductBaseString = device_nf.ProductBaseString;
                    newdev.Description = device_nf.Description;
                    newdev.Serial = device_nf.Serial;
                    newdev.FwVerDeviceString = device_nf.FwVerDeviceString;
                    newdev.Protocol = device_nf.Protocol;
                    newdev.IsDeviceInDevelopment = device_nf.IsDeviceInDevelopment;

                    App_Global.CurrentProject.Devices2.Add(newdev);
                    NewSelectedDevices.Add(newdev);
                }
            }

            // ixneren


            if (NewSelectedDevices.Count() > 0)
            {
                // Replaces the device list control's selection with the merged devices, in the
                // order they were processed.
                condev.VM.SelectedDevices = NewSelectedDevices.ToArray();
                // check FW, and complex upgrade
                // upgrade can't be download on device with FW older than recommended version
                if (NewSelectedDevices.Where(x => x is Cfg_DeviceIxneren).Any(x => (x as Cfg_DeviceIxneren).FwVerStatus == FwVersionStatus.CriticalVersionAvailable))
                {
                    WPFMessageBox.Show(this, TM_Text.UpgradeFwIsRequired, TM_Text.Simuland,
                        MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                }
                else if (NewSelectedDevices.Where(x => x is Cfg_DeviceMios).Any(x => (x as Cfg_DeviceMios).FwVerStatus == FwVersionStatus.CriticalVersionAvailable))
                {
                    WPFMessageBox.Show(this, TM_Text.UpgradeFwIsRequired, TM_Text.Simuland,
                        MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                }

            }
            // SortFix runs even when no device was added or updated.
            condev.SortFix();

            // The short-circuit shows the download question only when at least one device was
            // selected. Any answer other than Yes ends the command.
            if (NewSelectedDevices.Count() == 0 || WPFMessageBox.Show(this, TM_Question.DownloadRecommend,
                                                                      TM_Text.DownloadConfiguration, MessageBoxButton.YesNo,
                                                                      MessageBoxImage.Question, MessageBoxResult.Yes) != MessageBoxResult.Yes)
            {
                return;
            }
            // The download runs after condev's selection has been replaced with
            // NewSelectedDevices.
            Simuland4.Commands.DevDownload.Execute(null, this); // download
        }

        /// <summary>
        /// Applies only to IXNERENMaster-based devices. Each IxnerenVersion of 150 or more is
        /// reduced by 100, and smaller values are kept. Example: project 172 becomes 72 and found
        /// 65 stays 65. Since 72 &gt;= 69 and 65 &lt; 69, Snmp3Master is reset to MD5 and AES128.
        /// With project 150, the value becomes 50, so nothing changes. The caller must pass the
        /// project device before its version is overwritten.
        /// </summary>
        private void RefreshSNMPProtocolsIfDowngrade(Cfg_DeviceIxneren project_device, Cfg_DeviceIxneren new_device)
        {
            // The downgrade fix-up applies only to devices based on the IXNERENMaster project.
            if (project_device.BasedProject == E_Projects.IXNERENMaster)
            {
                int Mver, Nver;
                if (project_device.IxnerenVersion >= 150)
                {
                    Mver = project_device.IxnerenVersion - 100;
                }
                else
                {
                    Mver = project_device.IxnerenVersion;
                }

                if (new_device.IxnerenVersion >= 150)
                {
                    Nver = new_device.IxnerenVersion - 100;
                }
                else
                {
                    Nver = new_device.IxnerenVersion;
                }

                if (Mver >= 69 && Nver < 69)
                {

                    // Each protocol setter runs only when the current value differs.
                    if (project_device.Authentification.Snmp3Master.AuthProtocol != Snmp3AuthProtocols.MD5)
                        project_device.Authentification.Snmp3Master.AuthProtocol = Snmp3AuthProtocols.MD5;

                    if (project_device.Authentification.Snmp3Master.PrivProtocol != Snmp3PrivProtocols.AES128)
                        project_device.Authentification.Snmp3Master.PrivProtocol = Snmp3PrivProtocols.AES128;
                }
            }
        }

        /// <summary>
        /// Renames only the config tab, using IpConn rather than Ip, to "label\n&lt;IpConn&gt;
        /// [Product]". A null device is a no-op.
        /// </summary>
        private void UpdateTabIpAfterWrite(Cfg_Device devConfig)
        {
            if (devConfig == null)
            {
                return;
            }
            // MIOS devices are left untouched. Every other Cfg_Device is cast to
            // Cfg_DeviceIxneren, which throws for any other subtype.
            if (devConfig is Cfg_DeviceMios)
            {
                return;
            }

            // Any device that is neither null nor MIOS must be a Cfg_DeviceIxneren, or this cast
            // throws.
            Cfg_DeviceIxneren IxnerenDevice = (Cfg_DeviceIxneren)devConfig;

            TabControlManager.RenameTitle(devConfig, TabControls.ConfigTab,
                      TM_Text.Label_ToolConfig + "\n" + String.Format("{0} ", IxnerenDevice.IpConn) + "[" + IxnerenDevice.Product + "]");

        }

        /// <summary>
        /// Returns false at the first device whose IsBootRunningInSync is false. An empty sequence
        /// returns true.
        /// </summary>
        private bool AllDevicesHaveSyncedRunningBoot(IEnumerable<Cfg_Device> devices)
        {
            foreach (Cfg_Device d in devices)
            {
                if (!d.IsBootRunningInSync)
                {
                    return false;
                }
            }

            return true;
        }

        private void InitProjects()
        {
            // Must run before the handlers that read conprj. Only x_Project_IsSelected guards
            // against conprj being null.
            conprj = new Con_ProjectList("");
            conprj.VM.Projects = App_Global.Projects;
            conprj.VM.PropertyChanged += VM_PropertyChanged;
            // The Delete and RenameObject commands share x_Project_IsSelected, so both are enabled
            // only while a project is selected.
            conprj.CommandBindings.Add(new CommandBinding(ApplicationCommands.Delete, x_Project_Remove, x_Project_IsSelected));
            conprj.CommandBindings.Add(new CommandBinding(IXNEREN.Simuland4.Commands.RenameObject, x_Project_Edit, x_Project_IsSelected));
        }

        // generic

        private void VM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Dispatches on property-name strings, so these must match the names the list view
            // model raises exactly. Other names are ignored.
            if (e.PropertyName.Equals("SelectedProject"))
            {
                var project = conprj.VM.SelectedProject;
                x_VM.IsProjectSelected = project != null;
            }
            else if (e.PropertyName.Equals("SelectedProjects"))
            {
                // Length on SelectedProjects assumes that array is never null when this event is
                // raised.
                x_VM.IsProjectsSelected = conprj.VM.SelectedProjects.Length > 0;
            }
            else if (e.PropertyName.Equals("IsProjectOpened"))
            {
                if (conprj.VM.SelectedProject != null)
                {
                    // An open request with no selected project does nothing.
                    OpenProject(conprj.VM.SelectedProject, false);
                    condev.FocusMe();
                }
            }
        }

        private void x_Project_Add(object sender, RoutedEventArgs e)
        {
            string projectName;
            int number = 1;

            // Picks the lowest free "Project N" name, starting at 1. Example: with Project 1 and
            // Project 3 present, the loop tries 1, then 2, and stops at Project 2. Projects with a
            // null name are ignored in the comparison.
            do
            {
                projectName = string.Format("Project {0}", number++);
            } while (App_Global.Projects.MyList.Any(x => x.ProjectName != null && x.ProjectName.Equals(projectName)));

            var cfg = new Cfg_ProjectSmall
            {
                ProjectName = projectName,
                Description = "",
                Version4 = Assembly.GetExecutingAssembly().GetName().Version.ToString()
            };

            var newWnd = new Form_EditWnd(TM_Text.New, App_Global.Projects.MyList, cfg)
            {
                Owner = this
            };
            newWnd.ShowDialog();

            // The project is created only when the dialog's SuccessfullyCanceled is true.
            // Otherwise the edited cfg is dropped.
            if (newWnd.SuccessfullyCanceled)
            {
                App_Global.Projects.CreateProject(cfg);
            }
        }

        private void x_Project_Remove(object sender, ExecutedRoutedEventArgs e)
        {
            var project = conprj.VM.SelectedProject;

            // Only Yes continues. No, Cancel and closing the box all leave the project in place.
            if (WPFMessageBox.Show(this, string.Format(TM_Question.ReallyRemoveProject_F1, project.ProjectName),
                                   TM_Text.DeleteProject, MessageBoxButton.YesNoCancel, MessageBoxImage.Question,
                                   MessageBoxResult.Yes) != MessageBoxResult.Yes)
            {
                return;
            }

            // The project is removed from the list before its files are deleted. If removal
            // throws, the files stay. Any exception from either step produces the same error box.
            try
            {
                App_Global.Projects.RemoveProject(project);
                project.DeleteFiles();
            }
            catch
            {
                WPFMessageBox.Show(this, TM_Text.ErrorDuringRemove, TM_Text.Error, MessageBoxButton.OK,
                    MessageBoxImage.Hand, MessageBoxResult.OK);
            }

            return;
        }

        private void x_Project_IsSelected(object sender, CanExecuteRoutedEventArgs e)
        {
            if (conprj == null || conprj.VM == null)
            {
                e.CanExecute = false;
                return;
            }

            // Disabled when no project is selected, which also covers the null conprj or VM case
            // handled above.
            if (conprj.VM.SelectedProject != null)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private void x_Project_Edit(object sender, RoutedEventArgs e)
        {
            if (!x_VM.IsProjectSelected)
            {
                return;
            }

            DialogWithToolTip newWnd = new Form_EditWnd(TM_Text.Rename, App_Global.Projects.MyList, conprj.VM.SelectedProject);
            newWnd.Owner = this;
            newWnd.ShowDialog();

            // Changes are saved whatever the rename dialog's outcome, so a closed dialog still
            // triggers SaveChanges.
            App_Global.Projects.SaveChanges(conprj.VM.SelectedProject);

            e.Handled = true;
        }

        private void ProjectImport_Click(object sender, RoutedEventArgs e)
        {
            // The import gets the window's Dispatcher and the project list view model, so it can
            // update the list as projects arrive.
            var m = new VM_ProjectImport()
            {
                Dispatcher = this.Dispatcher,
                AppProjects = conprj.VM
            };

            m.Execute();
        }

        private void ProjectExport_Click(object sender, RoutedEventArgs e)
        {
            var m = new VM_ProjectExport();

            // Every selected project is copied into the export. An empty selection passes an empty
            // list to Execute.
            foreach (var p in conprj.VM.SelectedProjects)
            {
                m.SmallProjects.Add(p);
            }

            m.Execute();
        }

        private void x_ClearProjects(object sender, RoutedEventArgs e)
        {
            try
            {
                // Public projects are cleaned first. If that throws, user projects are not
                // cleaned, and one error box is shown.
                App_Global.Projects.RemoveUnusedPublicProjects();
                App_Global.Projects.RemoveUnusedUserProjects();
            }
            catch
            {
                WPFMessageBox.Show(this, TM_Text.ErrorDuringRemove, TM_Text.Error, MessageBoxButton.OK,
                    MessageBoxImage.Hand, MessageBoxResult.OK);
            }
        }
        // TopologyControl
        public static void control_Unloaded(object sender, RoutedEventArgs e)
        {
            // This handler is static and reaches the window through
            // Application.Current.MainWindow, which it casts to Form_Main.
            var c = (FrameworkElement)sender;

            // disable online topology visualisation synchronisation if is enabled
            var btnOnlline = ((Form_Main)Application.Current.MainWindow).btn_OnlineInfo;
            // Calling the handler while the button is selected runs its stop branch. That stops
            // and removes every running poller and deselects the button.
            if (btnOnlline.IsSelected)
            {
                ((Form_Main)Application.Current.MainWindow).OnlineTopology_Click(btnOnlline, e);
            }

            // Only a GraphicControl sender with a non-null Online has its InfoMode set back to
            // Ports and Online stopped.
            if (((Form_Main)Application.Current.MainWindow).Online != null && c is GraphicControl topology)
            {
                topology.InfoMode = InfoMode.Ports;
                ((Form_Main)Application.Current.MainWindow).Online.Stop();
            }
        }

        public UIElement GetActiveControl()
        {
            if (x_dock.DocContainer is DocumentContainer documentContainer)
            {
                // Prefers the document container's active document and falls back to the dock's
                // ActiveWindow. Returns null when DocContainer is not a DocumentContainer.
                return documentContainer.ActiveDocument ?? x_dock.ActiveWindow;
            }

            return null;
        }

        private void x_dock_ActiveDocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var documentContainer = d as DocumentContainer;
            var activeDocument = documentContainer?.ActiveDocument;
            // A change to no active document leaves every tab and button as it was.
            if (activeDocument == null)
            {
                return;
            }

            if (activeDocument is GraphicControl)
            {
                x_topology.Visibility = Visibility.Visible;

                OpenOtherTabControl();

                // Both buttons are disabled first, and then at most one is re-enabled according to
                // the type of e.NewValue. A detail control enables online info, and any other
                // graphic control enables diagnostics.
                btn_Diagnostics.IsEnabled = false;
                btn_OnlineInfo.IsEnabled = false;

                if (e.NewValue is GraphicControl)
                {
                    bar_OnlineSync.Visibility = Visibility.Visible;
                    if (e.NewValue is Con_DeviceDetail || e.NewValue is Con_MiosDetail)
                    {
                        btn_OnlineInfo.IsEnabled = true;
                    }
                    else
                    {
                        btn_Diagnostics.IsEnabled = true;
                    }
                }
                else
                {
                    bar_OnlineSync.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                // x_config is hidden here as well, but its visibility is decided again just below
                // from the document type.
                x_topology.Visibility = Visibility.Hidden;
                x_config.Visibility = Visibility.Hidden;

                CloseOtherTabControl();
            }

            if (activeDocument is Con_DeviceConfig)
            {
                x_config.Visibility = Visibility.Visible;
            }
            else
            {
                x_config.Visibility = Visibility.Hidden;
            }

            // Selects the ribbon tab matching the document type. Types not listed leave
            // SelectedTab unchanged.
            if (activeDocument is GraphicControl)
            {
                x_VM.SelectedTab = x_topology;
            }
            else if (activeDocument is Con_DeviceConfig)
            {
                x_VM.SelectedTab = x_config;
            }
            else if (activeDocument is Con_LabelList || activeDocument is Con_EventList)
            {
                x_VM.SelectedTab = x_Event;
            }
            else if (activeDocument is Con_DeviceList)
            {
                x_VM.SelectedTab = x_Project;
            }
        }

        private void OnlineTopology_Click(object sender, RoutedEventArgs e)
        {
            var monitorButton = (RibbonButton)sender;
            // Acts as a toggle. An unselected button starts a poller for the active detail
            // control, and a selected one stops all pollers.
            if (!monitorButton.IsSelected)
            {
                var actdoc = GetActiveControl();
                if (actdoc != null && actdoc is Con_DeviceDetail)
                {
                    var ddetailControl = (Con_DeviceDetail)actdoc;
                    // A hidden control gets no poller, and the button stays unselected. The same
                    // holds when the active control is not a detail view.
                    if (DockingManager.GetState(ddetailControl) != DockState.Hidden)
                    {
                        var ddOnline = new DeviceDetailOnline(ddetailControl);
                        _topologyOnline.Add(ddOnline);
                        ddOnline.Start(1000);
                        monitorButton.IsSelected = true;
                    }
                }
                else if (actdoc != null && actdoc is Con_MiosDetail)
                {
                    var ddetailControl = (Con_MiosDetail)actdoc;
                    if (DockingManager.GetState(ddetailControl) != DockState.Hidden)
                    {
                        var ddOnline = new SlavesOnline(ddetailControl);
                        _topologyOnline.Add(ddOnline);
                        ddOnline.Start(1000);
                        monitorButton.IsSelected = true;
                    }
                }
            }
            else
            {
                // Iterates over a copy because Remove changes _topologyOnline. Null entries are
                // skipped and stay in the list.
                foreach (var diagnostic in _topologyOnline.ToArray())
                {
                    if (diagnostic != null)
                    {
                        diagnostic.Stop();
                        _topologyOnline.Remove(diagnostic);
                    }
                }

                monitorButton.IsSelected = false;
            }
        }

        private void RefreshTopo_Click(object sender, RoutedEventArgs e)
        {
            // Topology is determined into a new Model built from Model.Instance. When it loads,
            // ModelLoaded calls ReloadActiveWindow.
            var tmpModel = new TopologyGraphic.Global.Model(TopologyGraphic.Global.Model.Instance);

            // Unsubscribing before subscribing keeps at most one ReloadActiveWindow handler on the
            // model.
            tmpModel.ModelLoaded -= ReloadActiveWindow;
            tmpModel.ModelLoaded += ReloadActiveWindow;
            _topologyCore.DetermineTopology(tmpModel);
        }

        private void ReloadActiveWindow(object sender, EventArgs e)
        {
            var activeWindow = TabControlManager.GetActiveControl();
            var gc = activeWindow as TopologyGraphic.Controls.GraphicControl;
            // Only a GraphicControl is reloaded. Other active controls are ignored.
            gc?.ReloadControl();

            // find the same architecture if exists and change if to this new one
            var model = sender as TopologyGraphic.Global.Model;
            // Closes every topology tab whose topology Id is missing from the freshly loaded
            // model. The copy made by ToArray keeps the loop valid while tabs close. If the sender
            // is not a Model, nothing is closed.
            foreach (var c in TabControlManager.OfType(TabControls.TopologyTab).OfType<GraphicControl>().ToArray())
            {
                if (model != null && !model.TopologiesId.Contains(c.Topology.Id))
                {
                    TabControlManager.CloseControl(c, false, false);
                }
            }
        }
    }
}
