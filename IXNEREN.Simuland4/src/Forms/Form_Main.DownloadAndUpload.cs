/*
 * Handles the main window's device-level commands: downloading and uploading configurations,
 * reading and merging events, adding and removing labels, opening the syslog view, and routing
 * ribbon commands to the active configuration tab. Download and upload act on the selected
 * devices, or on every project device when none is selected. Any open configuration tabs for those
 * devices are closed before the dialog runs, and LastClosedRecovery reopens the tabs recorded in
 * LastClosed afterwards. A download writes the configuration and status files for each device and
 * copies identity fields back onto the device. The command handlers at the end let a command run
 * only when the docking area's active window is a Con_DeviceConfig, and some also need user or
 * administration privileges.
 */
using IXNEREN.Controls;
using static IXNEREN.Controls.Commands;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Share.MessageBox;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;
using Microsoft.Win32;
using Serilog;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DataFormats = System.Windows.DataFormats;
using DragEventArgs = System.Windows.DragEventArgs;
using Label = System.Windows.Controls.Label;
using MessageBox = System.Windows.MessageBox;
using MessageBoxButton = IXNEREN.Share.MessageBox.MessageBoxButton;
using MessageBoxResult = IXNEREN.Share.MessageBox.MessageBoxResult;
using MessageBoxImage = System.Windows.MessageBoxImage;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Interakční logika pro Form_Main.xaml
    /// </summary>
    public partial class Form_Main
    {
        /// <summary>
        /// Stahuje konfiguraci zařízení do lokálních souborů
        /// </summary>
        private void Download_All()
        {
            // When the device list has no selection (null or empty), every device in the current
            // project is used instead.
            var devs = condev.VM.SelectedDevices;
            if (devs == null || devs.Count() == 0)
            {
                devs = App_Global.CurrentProject.Devices2.ToArray();
            }
            // If CloseControls refuses, for example because a tab stays open, the download is
            // abandoned before any dialog is shown.
            if (!AllConfigClose(devs))
            {
                return;
            }

            // Owner makes the dialog modal over this window; its list holds Ixneren devices first,
            // then Mios devices.
            Form_Download frm = new Form_Download();
            frm.Owner = this;
            foreach (Cfg_DeviceIxneren dev in devs.OfType<Cfg_DeviceIxneren>())
            {
                // Ixneren devices reached over a loopback IP connection are skipped, while Mios
                // devices are filtered on IsVirtual instead.
                if (dev.HasLoopbackIpConn)
                {
                    continue;
                }
                VM_Download_Item item = new VM_Download_Item();
                item.Dev = dev;
                frm.x_VM.MyList.Add(item);
            }
            foreach (Cfg_DeviceMios dev in devs.OfType<Cfg_DeviceMios>())
            {
                if (dev.IsVirtual)
                {
                    continue;
                }
                VM_Download_Item item = new VM_Download_Item();
                item.Dev = dev;
                frm.x_VM.MyList.Add(item);
            }
            // ShowDialog blocks until the download dialog closes. If it reports not closed
            // (IsClosed false), no file is written and only the closed tabs are reopened.
            frm.ShowDialog();
            if (!frm.x_VM.IsClosed)
            {
                LastClosedRecovery();
                return;
            }
            // An item with no configuration (Dc null) is skipped entirely, so that device keeps
            // its previous IsLoaded and modified flags.
            foreach (VM_Download_Item item in frm.x_VM.MyList)
            {
                if (item.Dc == null)
                {
                    continue;
                }
                // The same downloaded configuration is written twice: once to the working
                // configuration file and once to the separate download copy.
                item.Dc.SaveFile(item.Dev.ConfigFilenameFull);
                item.Dc.SaveFile(item.Dev.ConfigDownloadFilenameFull);

                // The status file is written only for devices that are not Mios. Any exception
                // here is swallowed, breaking into the debugger when one is attached, so the
                // remaining updates for this device and the later devices still run.
                try
                {
                    if (item.Dev is Cfg_DeviceMios)
                    {
                    }
                    else
                    {
                        item.Ds.SaveStatusFile(item.Dev.StatusFilenameFull);
                    }
                }
                catch
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                }
                if (item.Dev is Cfg_DeviceIxneren)
                {
                    var dev = (Cfg_DeviceIxneren)item.Dev;
                    // This needs at least one IBasicBaseConfig block in the configuration; First
                    // throws otherwise, and this line sits outside any try.
                    dev.Description = item.Dc.Configs.OfType<IBasicBaseConfig>().First().Description;
                    // The address used for the connection is copied into the stored Ip.
                    dev.Ip = dev.IpConn;
                    try
                    {
                        var snmp = item.Dc.Configs.OfType<SnmpSwitchConfig>().FirstOrDefault();
                        if (snmp != null)
                        {
                            // Both the connection protocol and the stored protocol follow the
                            // downloaded SNMP version: Ver2 maps to Snmp2 and Ver3 to Snmp3. Any
                            // other version leaves both unchanged.
                            switch (snmp.Version)
                            {
                                case SnmpConfigVersion.Ver2:
                                    dev.ProtocolConn = dev.Protocol = IXNEREN.Share.E_Protocol.Snmp2;
                                    break;
                                case SnmpConfigVersion.Ver3:
                                    dev.ProtocolConn = dev.Protocol = IXNEREN.Share.E_Protocol.Snmp3;
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                    }
                    // NewDev is optional; when present, its version, firmware string and serial
                    // overwrite the values stored on the project device.
                    if (item.NewDev != null)
                    {
                        dev.IxnerenVersion = item.NewDev.IxnerenVersion;
                        dev.FwVerDeviceString = item.NewDev.FwVerDeviceString;
                        dev.Serial = item.NewDev.Serial;
                    }
                }
                if (item.Dev is Cfg_DeviceMios)
                {
                    var dev = (Cfg_DeviceMios)item.Dev;
                    // SingleOrDefault returns null when no "device_desc" block exists, leaving the
                    // description unchanged, but it throws if two blocks share that name.
                    var block = item.Dc.Configs.OfType<SnmpUniConfig>().Where(w => w.Name.Equals("device_desc")).SingleOrDefault();
                    if (block != null)
                    {
                        dev.Description = block.Val;
                    }
                }
                // Marking the device as loaded is what lets Upload_All and EventTableEvents accept
                // it later.
                item.Dev.IsLoaded = true;
                item.Dev.IsLocalConfigModified = false;
            }
            LastClosedRecovery();
        }

        /// <summary>
        /// Gathers the open config tab of each device and closes them all in a single CloseControls
        /// call, returning its result. Devices without an open tab are ignored, and an empty array
        /// is passed when none are open.
        /// </summary>
        private bool AllConfigClose(IEnumerable<Cfg_Device> devices)
        {
            List<FrameworkElement> openedconfigs = new List<FrameworkElement>();
            foreach (Cfg_Device item in devices)
            {
                var ctrl = TabControlManager.GetControl(item, TabControls.ConfigTab);
                if (ctrl != null)
                {
                    openedconfigs.Add(ctrl);
                }
            }
            return TabControlManager.CloseControls(openedconfigs.ToArray());
        }
        /// <summary>
        /// Device selection falls back to all project devices exactly as in Download_All.
        /// </summary>
        private void Upload_All()
        {
            var devs = condev.VM.SelectedDevices;
            if (devs == null || devs.Count() == 0)
            {
                devs = App_Global.CurrentProject.Devices2.ToArray();
            }
            // Any non-virtual Ixneren device without a loaded configuration stops the upload. The
            // user is offered a download instead, and the upload is not resumed afterwards.
            foreach (Cfg_DeviceIxneren dev in devs.OfType<Cfg_DeviceIxneren>())
            {
                if (dev.IsVirtual)
                {
                    continue;
                }
                if (!dev.IsLoaded)
                {
                    var res = WPFMessageBox.Show(this, TM_Text.Question_ConfigNotLoaded, TM_Text.Label_ConfigNotLoaded, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes);
                    if (res == MessageBoxResult.Yes)
                    {
                        Download_All();
                    }
                    return;
                }
            }


            // Tabs are closed only after every device has passed the loaded check, so a declined
            // upload leaves the open tabs untouched.
            if (!AllConfigClose(devs))
            {
                return;
            }

            // Unlike the download, virtual Ixneren devices are skipped here rather than loopback
            // ones. The dialog's result is not inspected, and tabs are reopened whatever happened.
            Form_Upload frm = new Form_Upload();
            frm.Owner = this;
            foreach (Cfg_DeviceIxneren dev in devs.OfType<Cfg_DeviceIxneren>())
            {
                if (dev.IsVirtual)
                {
                    continue;
                }
                VM_Upload_Item item = new VM_Upload_Item();
                item.Dev = dev;
                frm.x_VM.MyList.Add(item);
            }
            foreach (Cfg_DeviceMios dev in devs.OfType<Cfg_DeviceMios>())
            {
                if (dev.IsVirtual)
                {
                    continue;
                }
                VM_Upload_Item item = new VM_Upload_Item();
                item.Dev = dev;
                frm.x_VM.MyList.Add(item);
            }

            frm.ShowDialog();
            LastClosedRecovery();
        }

        /// <summary>
        /// Reopens a config tab, with false as the second argument, for each Con_DeviceConfig held
        /// in LastClosed, ignoring other element types. LastClosed is then cleared, so a second
        /// call does nothing.
        /// </summary>
        private void LastClosedRecovery()
        {
            if (LastClosed == null)
            {
                return;
            }
            foreach (Con_DeviceConfig config in LastClosed.OfType<Con_DeviceConfig>())
            {
                Device_OpenConfig(config.VM.Dev, false);
            }
            LastClosed = null;
        }

       

        /// <summary>
        /// Event add and remove are forwarded to the event list control and do nothing while no
        /// event list exists.
        /// </summary>
        private void EventAdd()
        {
            if (conEv == null)
            {
                return;
            }
            conEv.CmdEventAdd();
        }
        private void EventRemove()
        {
            if (conEv == null)
            {
                return;
            }
            conEv.CmdEventRemove();
        }

        /// <summary>
        /// All config tabs must close first. An event list whose control was closed is discarded,
        /// so a fresh reading is taken; one that is still open skips the reading and is only
        /// recalculated and shown again.
        /// </summary>
        private void EventTableEvents()
        {
            if (!TabControlManager.CloseAllControls(TabControls.ConfigTab))
            {
                return;
            }
            if (conEv!=null && conEv.IsClosed)
            {
                conEv = null;
            }
            if (conEv == null)
            {
                Form_EventReading frm = new Form_EventReading();
                frm.Owner = this;
                // An item is built for every Ixneren device, but only those already loaded are
                // offered for reading.
                foreach (Cfg_DeviceIxneren dev in App_Global.CurrentProject.Devices2.OfType<Cfg_DeviceIxneren>())
                {
                    VM_EventReading_Item item = new VM_EventReading_Item();
                    item.Dev = dev;
                    if (item.Dev.IsLoaded)
                    {
                        frm.x_VM.MyList.Add(item);
                    }
                    
                }
                // With no loaded Ixneren device, the reading dialog is not shown at all.
                if (frm.x_VM.MyList.Count()==0)
                {
                    WPFMessageBox.Show(this, TM_Text.NoLoadedDeviceIxneren, TM_Text.Error, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }

                frm.ShowDialog();
                // If the reading dialog is cancelled, conEv stays null and no event tab is opened.
                if (!frm.x_VM.IsClosed)
                {
                    return;
                }
                // The new event list receives the EvDev of every item in the dialog list, in list
                // order.
                conEv = new Con_EventList();
                conEv.Owner = this;
                foreach (VM_EventReading_Item item in frm.x_VM.MyList)
                {
                    conEv.VM.EvDevs.Add(item.EvDev);
                }
            }

            // Calc runs on every call, for both a newly read list and a reused one, before the tab
            // is opened or activated.
            conEv.VM.Calc();
            TabControlManager.OpenControl(conEv, conEv, TabControls.EventTab, "EVENT");
        }

        private void EventTableMerge()
        {
            if (conEv == null)
            {
                return;
            }
            conEv.VM.Merge();
        }
        /// <summary>
        /// Opens, or brings forward, the label tab backed by conlabels.
        /// </summary>
        private void EventTableLabels()
        {
            TabControlManager.OpenControl(conlabels, conlabels, TabControls.LabelTab, "Label");
        }
        /// <summary>
        /// The label tab is opened before the add dialog so that it is available while labels are
        /// added. The handler is attached only while the dialog is shown and detached once it
        /// returns, so later changes to that collection no longer reach the devices.
        /// </summary>
        private void LabelAdd()
        {
            EventTableLabels();

            Form_LabelAdd frm = new Form_LabelAdd();
            frm.Owner = this;
            frm.x_VM.SelectedLabels.CollectionChanged += SelectedLabels_CollectionChanged;
            foreach (Cfg_DeviceIxneren dev in App_Global.CurrentProject.Devices2.OfType<Cfg_DeviceIxneren>())
            {
                frm.x_VM.Devices.Add(dev);
            }
            // Mios devices are listed after the Ixneren devices.
            foreach (var dev in App_Global.CurrentProject.Devices2.OfType<Cfg_DeviceMios>())
            {
                frm.x_VM.Devices.Add(dev);
            }
            frm.ShowDialog();
            frm.x_VM.SelectedLabels.CollectionChanged -= SelectedLabels_CollectionChanged;

        }

        /// <summary>
        /// Only Add notifications with new items matter. Each added row's label is attached to its
        /// device unless the device already holds a label with the same Key, so duplicates are
        /// dropped. SingleOrDefault would throw if the device already held two labels with that
        /// key.
        /// </summary>
        private void SelectedLabels_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action != System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                return;
            }
            if (e.NewItems == null)
            {
                return;
            }
            foreach (var item in e.NewItems.OfType<VM_LabelRow>())
            {
                if (item.Dev.Labels.Where(w => w.Key.Equals(item.Label.Key)).SingleOrDefault() == null)
                {
                    item.Dev.Labels.Add(item.Label);
                    // Raises label_IsUsedPropertyChanged, so the device counts as changed and Save writes it.
                    item.Label.IsUsed = true;
                }
            }
        }
        /// <summary>
        /// With no row selected, nothing happens; otherwise the label is removed from both its
        /// device and the label table.
        /// </summary>
        private void LabelRemove()
        {
            VM_LabelRow row = conlabels.VM.SelectedItem;
            if (row == null)
            {
                return;
            }
            // Set while the label is still in Labels, so the device counts as changed and Save drops it.
            row.Label.IsUsed = false;
            row.Dev.Labels.Remove(row.Label);
            conlabels.VM.Labels.Remove(row);
        }

        /// <summary>
        /// Acts on the single selected device; the dialog is owned by the application's main window
        /// rather than by this form.
        /// </summary>
        private void Syslog_Click()
        {
            Cfg_Device dev = condev.VM.SelectedDevice;
            if (dev == null)
            {
                return;
            }
            // The syslog view is offered only for Ixneren devices; for any other selection it does
            // nothing.
            if (!(dev is Cfg_DeviceIxneren))
            {
                return;
            }
            Form_SyslogView frm = new Form_SyslogView() { Owner = App.Current.MainWindow };
            frm.x_VM.DevIxneren = dev as Cfg_DeviceIxneren;
            frm.ShowDialog();
        }

        #region Commands
        /// <summary>
        /// Toggles the log window: a visible window is hidden, and in any other visibility state it
        /// is shown.
        /// </summary>
        private void click_Project_LoggingWnd(object sender, RoutedEventArgs e)
        {
            if (x_VM.LoggingWindowVisibility == Visibility.Visible)
            {
                ShowLogWindow(false);
            }
            else
            {
                ShowLogWindow(true);
            }
        }
        /// <summary>
        /// Whenever the active tab changes, key visibility is reapplied from the toggle button's
        /// selected state, so a newly activated tab matches the current setting.
        /// </summary>
        private void HookChangeActiveTabEvent()
        {
            this.TabControlManager.ActiveWindowChanged += (a, b) =>
            { 
                if(x_showKeysBtn.IsSelected)
                    ShowConfigKeys.Execute(Visibility.Visible, x_showKeysBtn);
                else
                    ShowConfigKeys.Execute(Visibility.Hidden, x_showKeysBtn);
            };
        }    

        /// <summary>
        /// Clicking flips the state: a selected button hides the keys and becomes unselected,
        /// otherwise the keys are shown and it becomes selected. The sender must be a RibbonButton.
        /// </summary>
        private void ShowLabels_Click(object sender, RoutedEventArgs e)
        {

            if ((sender as RibbonButton).IsSelected)
            {
                ShowConfigKeys.Execute(Visibility.Hidden, sender as IInputElement);
                (sender as RibbonButton).IsSelected = false;
            }
            else
            {
                ShowConfigKeys.Execute(Visibility.Visible, sender as IInputElement);
                (sender as RibbonButton).IsSelected = true;
            }
        }

        /// <summary>
        /// The Execute handlers cast the active window without checking it and rely on their
        /// CanExecute handlers having confirmed it is a Con_DeviceConfig.
        /// </summary>
        private void ReadConfigPage_Execute(object sender, ExecutedRoutedEventArgs e)
        {
            (x_dock.ActiveWindow as Con_DeviceConfig).read_Click(sender, e);
        }

        private void WriteConfigPage_Execute(object sender, ExecutedRoutedEventArgs e)
        {
            (x_dock.ActiveWindow as Con_DeviceConfig).write_Click(sender, e);
        }

        /// <summary>
        /// Writing needs an active config tab with a selected group and, in addition, user
        /// privileges.
        /// </summary>
        private void WriteConfigPage_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (x_dock == null || !(x_dock.ActiveWindow is Con_DeviceConfig) || (x_dock.ActiveWindow as Con_DeviceConfig).VM.SelectedGroup == null)
            {
                e.CanExecute = false;
            }
            else
            {
                if (x_VM.HasUserPrivileges)
                {
                    e.CanExecute = true;
                }
                else
                {
                    e.CanExecute = false;
                }
            }
        }

        /// <summary>
        /// Same window and group test as the write command, but with no privilege check.
        /// </summary>
        private void ConfigPage_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (x_dock != null && x_dock.ActiveWindow is Con_DeviceConfig && (x_dock.ActiveWindow as Con_DeviceConfig).VM.SelectedGroup != null)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }


        private void LoadConfig_Execute(object sender, ExecutedRoutedEventArgs e)
        {
            (x_dock.ActiveWindow as Con_DeviceConfig).load_Click(sender, e);
        }

  

        /// <summary>
        /// Saving is skipped silently while operations are disabled; a false return from Save(true)
        /// shows an error box.
        /// </summary>
        private void SaveConfig_Execute(object sender, ExecutedRoutedEventArgs e)
        {
            if (!(x_dock.ActiveWindow as Con_DeviceConfig).VM.IsOperationEnabled)
            {
                return;
            }
            if (!(x_dock.ActiveWindow as Con_DeviceConfig).Save(true))
            {
                WPFMessageBox.Show(TM_Text.SaveError, TM_Text.Error, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        private void SaveAsConfig_Execute(object sender, ExecutedRoutedEventArgs e)
        {
            (x_dock.ActiveWindow as Con_DeviceConfig).saveas_Click(sender, e);
        }

        /// <summary>
        /// Save As needs an active config tab and administration privileges; no group selection is
        /// required.
        /// </summary>
        private void SaveAsConfig_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (x_dock == null || !(x_dock.ActiveWindow is Con_DeviceConfig))
            {
                e.CanExecute = false;
            }
            else
            {
                if (x_VM.HasAdministrationPrivileges)
                {
                    e.CanExecute = true;
                }
                else
                {
                    e.CanExecute = false;
                }
            }
        }

        /// <summary>
        /// Plain Save is available for any active config tab, with no privilege check.
        /// </summary>
        private void SaveConfig_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (x_dock != null && x_dock.ActiveWindow is Con_DeviceConfig)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Loading follows the Save As rules, so it also needs administration privileges.
        /// </summary>
        private void LoadConfig_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            SaveAsConfig_CanExecute(sender, e);
        }

       

        #endregion


    }
}
