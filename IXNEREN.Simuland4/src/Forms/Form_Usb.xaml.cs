/*
 * Shows a device attached over a USB serial port, identifies it, and lets the user open its
 * configuration, status or syslog, reset it, or run debug actions on it. A WMI watcher and the
 * view model's timer both call ui_Refresh_Click, which connects briefly, reads the basic identity
 * and enables the buttons that fit it; the first tab is the identity page. Config, status and
 * debug actions run on a worker thread held in th, open their own connection in d, and try project
 * default credentials before prompting. They pass UI changes through the dispatcher. Returning to
 * the first tab releases d, and closing is refused while a worker runs or the window is busy.
 */
using IXNEREN.Controls;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Share.MessageBox;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;

using System;
using System.ComponentModel;
using System.Linq;
using System.Management;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using MessageBoxButton = IXNEREN.Share.MessageBox.MessageBoxButton;
using MessageBoxResult = IXNEREN.Share.MessageBox.MessageBoxResult;

using static IXNEREN.Simuland4.Commands;

namespace IXNEREN.Simuland4.Forms
{
    public partial class Form_Usb : Syncfusion.Windows.Shared.ChromelessWindow
    {
        private readonly VM_Usb x_VM;
        public VM_Usb VM => x_VM;
        private ManagementEventWatcher watcher;
        /// <summary>
        /// Device currently opened on the selected port. It is written by the refresh, the reset
        /// and the worker methods on different threads, and released by NullDev, the catch blocks
        /// and OnClosed.
        /// </summary>
        private DeviceIxneren d;
        /// <summary>
        /// Worker thread of the running config, status or debug action. While it is non-null, the
        /// action buttons return at once; each worker method clears it in its final dispatcher
        /// block, so another action can start only after that.
        /// </summary>
        private Thread th;
        public Form_Usb()
        {
            InitializeComponent();
            // The view model receives UsbTimerTickHandler, which it calls on each tick of its
            // UsbTimer, so the identity keeps being refreshed until it is known.
            this.x_VM = new VM_Usb(UsbTimerTickHandler);
            DataContext = x_VM;

            // The close button starts disabled on the identity page and is enabled only when a
            // config, status or syslog view is opened.
            x_VM.CloseEnabled = false;
            x_VM.IsNotBusy = true;


            // A WMI query for creation, deletion and modification of Win32_USBControllerDevice
            // instances, polled every second. Plugging or unplugging a USB device then raises
            // watcher_EventArrived, which rechecks the ports.
            WqlEventQuery query =
                new WqlEventQuery();
            query.EventClassName = "__InstanceOperationEvent";
            query.WithinInterval = new TimeSpan(0, 0, 1);
            query.Condition =
                @"TargetInstance ISA 'Win32_USBControllerdevice'";
            watcher = new ManagementEventWatcher(query);
            watcher.EventArrived += new EventArrivedEventHandler(watcher_EventArrived);
            watcher.Start();

            x_VM.PropertyChanged += x_VM_PropertyChanged;

            // Called before the initial refresh at the end of the constructor, which reads
            // SelectedPortName.
            x_VM.CheckComport();
            // While the config tab is shown, every change in the config view model is mirrored
            // into TabEnabled; see Config_PropertyChanged.
            x_Config.VM.PropertyChanged += new PropertyChangedEventHandler(Config_PropertyChanged);
            x_Config.VM.IsUsb = true;

            // Either argument shows and enables both clean options. With them enabled,
            // ui_Reset_Click asks for a password and clears the syslog and uptime before the
            // reset.
            if (ApplicationArgs.Instance.IsArgSet("pCleanSyslog") ||
                ApplicationArgs.Instance.IsArgSet("pUpgrade"))
            {
                ui_ChckbCleanSyslog.Visibility = Visibility.Visible;
                ui_ChckbCleanUptime.Visibility = Visibility.Visible;
                x_VM.EnabledCleanSyslog = true;
                x_VM.EnabledCleanUptime = true;
            }

            // Only pUpgrade also shows the bootloader and syslog buttons.
            if (ApplicationArgs.Instance.IsArgSet("pUpgrade"))
            {
                x_BootloaderBtn.Visibility = Visibility.Visible;
                ui_SyslogOpenBtn.Visibility = Visibility.Visible;
            }

            // Identifies whatever device is on the selected port when the window opens.
            ui_Refresh_Click(null, null);

            // When the config tab is hidden again, tab switching is re-enabled, even if a config
            // operation left TabEnabled false.
            x_TabConfig.IsVisibleChanged += new DependencyPropertyChangedEventHandler(TabVisibilityChanged);
        }

        void TabVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the hide transition matters here; becoming visible leaves TabEnabled unchanged.
            if ((bool)e.NewValue == false)
            {
                x_VM.TabEnabled = true;
            }
        }

        void Config_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Tabs stay locked while the config view reports that no operation may run. Because
            // ChromelessWindow_Closing refuses to close while TabEnabled is false, this also
            // blocks closing during those operations.
            if (x_Tab.SelectedItem == x_TabConfig)
                x_VM.TabEnabled = x_Config.VM.IsOperationEnabled;
        }

        private void x_VM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A new port is identified only on the first tab; on the config or status tabs the
            // change is ignored, so the open device is not torn down.
            if (e.PropertyName.Equals("SelectedPortName") &&
                x_Tab.SelectedIndex == 0)
            {
                ui_Refresh_Click(null, null);
            }
        }

        private void UsbTimerTickHandler()
        {
            // The three fields hold "?" after a failed or empty refresh. Once all three hold real
            // values the timer stops; otherwise each tick tries again.
            if (x_VM.Product != "?" && x_VM.Serial != "?" && x_VM.Description != "?")
            {
                x_VM.UsbTimer.Stop();
            }
            else
            {
                ui_Refresh_Click(null, null);
            }
        }

        /// <summary>
        /// WMI raises this on a thread-pool thread, so all view model and control access is
        /// marshalled to the UI thread and waits there.
        /// </summary>
        private void watcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {
                string prevPortName = x_VM.SelectedPortName;

                x_VM.CheckComport();
                // If the port selection changed while a config or status tab was open, the first
                // tab is selected. Its SelectionChanged handler then releases the open device.
                if (!string.Equals(prevPortName, x_VM.SelectedPortName) &&
                    x_Tab.SelectedIndex != 0)
                {
                    x_Tab.SelectedIndex = 0;
                }

                // Covers both a tab that was already first and the switch just made above.
                if (x_Tab.SelectedIndex == 0)
                    ui_Refresh_Click(null, null);
            }));
        }

        protected override void OnClosed(EventArgs e)
        {
            if (watcher != null) 
                watcher.Stop();

            if (x_VM.UsbTimer.IsEnabled) 
                x_VM.UsbTimer.Stop();

            if (d != null)
            {
                try { d.Logout(); } catch { }
                try { d.Disconnect(); } catch { }
            }

            base.OnClosed(e);
        }

        private void ui_Ok_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Reentrancy guard for ui_Refresh_Click, which is called from the constructor, the timer,
        /// the watcher and the port-change handler.
        /// </summary>
        bool IsRefreshing = false;

        /// <summary>
        /// Identifies the device on the selected port. It connects, reads the basic identity,
        /// disconnects, and sets which action buttons are enabled.
        /// </summary>
        private void ui_Refresh_Click(object sender, RoutedEventArgs e)
        {
            // A refresh is skipped while one is running or while any other action holds the busy
            // flag, so it never opens a second connection next to a worker's.
            if (IsRefreshing) return;
            if (!x_VM.IsNotBusy) return;
            x_VM.IsNotBusy = false;

            // Any device left open by an earlier view is logged out and disconnected before the
            // port is reopened.
            NullDev();

            IsRefreshing = true;

            string portName = x_VM.SelectedPortName;

            // A null or one-character name counts as no port. All fields are reset to "?" and
            // every action is disabled.
            if (portName == null || portName.Length < 2)
            {
                x_VM.Product = "?";
                x_VM.Serial = "?";
                x_VM.Description = "?";
                x_VM.UsbResetEnabled = false;
                x_VM.ConfigEnabled = false;
                x_VM.StatusEnabled = false;
                x_VM.SyslogEnabled = false;
                x_VM.IsNotBusy = true;
                IsRefreshing = false;
                return;
            }

            try
            {
                // If the constructor or Connect throws, the catch below calls Disconnect on a null
                // or half-built d; its own try swallows that.
                d = new DeviceIxneren(0, portName);
                d.Connect();

                BasicIxnerenConfig BasicConfig = d.Basic;
                x_VM.IxnerenProduct = BasicConfig.Product;
                x_VM.Product = Translate.GetEnumString(BasicConfig.Product);
                x_VM.Serial = BasicConfig.Serial;
                x_VM.Description = BasicConfig.Description;
                int ixnerenVersion = BasicConfig.Version;
                x_VM.IxnerenVersion = ixnerenVersion;
                // Identification only needs the basic data, so the port is freed again before the
                // buttons are set.
                d.Disconnect();

                // A throwaway config object used only to learn the project the product is based
                // on.
                Cfg_DeviceIxneren cfg = new Cfg_DeviceIxnerenUsb();
                cfg.IxnerenProduct = x_VM.IxnerenProduct;

                if (cfg.BasedProject == DeviceGenerator.E_Projects.PRJT_LAN4B2_MINI)
                {
                    x_VM.UsbResetEnabled = true;
                }
                else
                {
                    // Outside the LAN4B2 Mini project, a reset needs firmware version 20 or later,
                    // or a product name containing "VoIP-A". For example, version 19 of another
                    // product leaves reset disabled, and version 20 enables it.
                    x_VM.UsbResetEnabled = ixnerenVersion >= 20 || x_VM.Product.Contains("VoIP-A");
                }

                // Products whose name contains "VoIP-A" never get the config action, though status
                // and syslog stay enabled.
                x_VM.ConfigEnabled = !x_VM.Product.Contains("VoIP-A");
                x_VM.StatusEnabled = true;
                x_VM.SyslogEnabled = true;
                // The device was already disconnected above, so only the reference is dropped.
                d = null;
            }
            catch
            {
                try { d.Disconnect(); } catch { }
                x_VM.UsbResetEnabled = false;
                x_VM.ConfigEnabled = false;
                x_VM.StatusEnabled = false;
                x_VM.SyslogEnabled = false;
                x_VM.Product = "?";
                x_VM.Serial = "?";
                x_VM.Description = "?";
                d = null;
            }

            x_VM.IsNotBusy = true;
            IsRefreshing = false;
        }

        private void ui_Reset_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens unless the user confirms with Yes.
            if (WPFMessageBox.Show(this, TM_Question.DoUsbReset, TM_Text.UsbReset, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) != MessageBoxResult.Yes)
            {
                return;
            }

            // Each clean step needs its own password prompt. DoDebug runs synchronously here on
            // the UI thread with its own connection, and cancelling either prompt ends the whole
            // reset before the port is touched.
            if (x_VM.EnabledCleanSyslog)
            {
                if (ArgProtector.ShowPasswordPrompt())
                    DoDebug(UsbActions.ClearSyslog);
                else
                {
                    return;
                }
            }

            if (x_VM.EnabledCleanUptime)
            {
                if (ArgProtector.ShowPasswordPrompt())
                    DoDebug(UsbActions.ClearUptime);
                else
                {
                    return;
                }
            }

            string portName = x_VM.SelectedPortName;

            // With no usable port the reset silently does nothing.
            if (portName == null || portName.Length < 2)
            {
                return;
            }

            x_VM.IsNotBusy = false;

            try
            {
                d = new DeviceIxneren(0, portName);
                d.Connect();
                // GetDevice swaps the generic device for the product-specific instance. Its
                // connection is then used as a UsbIxnerenConnection.
                d = (DeviceIxneren)d.GetDevice();
                (d.Con as UsbIxnerenConnection).SetReadTimeout(500);

                // The connection is disposed directly after the reset command, without Logout or
                // Disconnect, and d keeps pointing at the device.
                d.UsbReset();
                (d.Con as UsbIxnerenConnection).Dispose();
            }
            catch (Exception)
            {
                // Any failure to connect, resolve the device or send the reset ends up here and
                // shows the error box.
                try { d.Disconnect(); } catch { }
                d = null;
                WPFMessageBox.Show(this, TM_Text.UsbReset, "", MessageBoxButton.OK, MessageBoxImage.Error);
                x_VM.IsNotBusy = true;
                return;
            }

            WPFMessageBox.Show(this, TM_Text.UsbReset, "", MessageBoxButton.OK, MessageBoxImage.Information);
            x_VM.IsNotBusy = true;
        }

        /// <summary>
        /// Starts OpenConfig on a worker thread. The check on th lets only one worker run at a
        /// time.
        /// </summary>
        private void ui_Config_Click(object sender, RoutedEventArgs e)
        {
            if (th != null)
                return;

            x_VM.MyProgress = "reading config...";
            th = new Thread(new ParameterizedThreadStart(OpenConfig));
            th.Start();
        }

        /// <summary>
        /// Logs in using the scheme the device reports: 0, 1 and any unknown value use the program
        /// password, 2 uses an SNMPv2c community, and 3 uses SNMPv3 user, auth and priv. With
        /// requestUserCredentials false, the credentials already in the dialog's view model (the
        /// project defaults) are tried without showing it. Returns true only if the device then
        /// reports the Ixneren login level.
        /// </summary>
        bool DoDebug_DeviceLogin(int snmpVersion, Form_DevLogin form_devLogin, bool requestUserCredentials)
        {
            switch (snmpVersion)
            {
                case 0:
                case 1:
                default:

                    // A cancelled prompt returns false at once. RequestUserCredentials has then
                    // already disconnected and cleared d.
                    if ( 
                        requestUserCredentials && 
                        !RequestUserCredentials(form_devLogin, Share.E_Protocol.Pgm))
                    {
                        return false;
                    }

                    d.Login(LoginLevelIxnerenDevice.Ixneren, form_devLogin.VM.VmPgm.Pgm.Pwd);

                    break;

                case 2:

                    if (
                        requestUserCredentials &&
                        !RequestUserCredentials(form_devLogin, Share.E_Protocol.Snmp2))
                    {
                        return false;
                    }

                    d.LoginSnmpV2cUSB(form_devLogin.VM.VmSnmp2.Snmp2.Community);

                    break;

                case 3:

                    if (
                        requestUserCredentials &&
                        !RequestUserCredentials(form_devLogin, Share.E_Protocol.Snmp3))
                    {
                        return false;
                    }

                    d.LoginSnmpV3USB(form_devLogin.VM.VmSnmp3.Snmp3.User, form_devLogin.VM.VmSnmp3.Snmp3.Auth, form_devLogin.VM.VmSnmp3.Snmp3.Priv);

                    break;
            }

            // A wrong level counts as a bad password. On the silent attempt it becomes false so
            // the caller can prompt; on the prompted attempt it is rethrown. Exceptions from the
            // login calls above are outside this try and reach the caller in either mode.
            try 
            { 
                if (d.Level != LoginLevelIxnerenDevice.Ixneren) 
                    throw new BadPasswordException(); 
            } 
            catch (Exception errPass) 
            { 
                if (requestUserCredentials)
                { 
                    throw errPass; 
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs on a worker thread: the dialog is shown modally through the dispatcher, and the
        /// worker waits until it closes.
        /// </summary>
        bool RequestUserCredentials(
            Form_DevLogin form_devLogin, 
            Share.E_Protocol connProtocol)
        {
            this.Dispatcher.Invoke(() =>
            {
                form_devLogin.VM.Protocol = connProtocol;
                form_devLogin.ShowDialog();
            });

            // If the dialog's IsClosed flag is still false, the whole operation is wound down
            // here: device released, worker slot freed, progress cleared and the window made idle.
            // Returns false.
            if (!form_devLogin.VM.IsClosed)
            {
                d.Disconnect();
                d = null;
                th = null;
                x_VM.MyProgress = "";
                x_VM.IsNotBusy = true;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Worker body for the config tab. It connects, resolves the product-specific device, logs
        /// in, and builds the config view model before showing and selecting the tab. On success d
        /// stays connected for the config tab, and leaving the tab releases it.
        /// </summary>
        private void OpenConfig(object obj)
        {
            try
            {
                x_VM.IsNotBusy = false;
                d = new DeviceIxneren(0, x_VM.SelectedPortName);
                d.Connect();

                d = (DeviceIxneren)d.GetDevice();

                // The connection tells which login scheme the device uses; DoDebug_DeviceLogin
                // switches on it.
                int snmpVersion = (d.Con as UsbIxnerenConnection).GetSnmpVersion();

                Form_DevLogin form_devLogin = null;
                // The login dialog is a window, so it is created on the UI thread. It is prefilled
                // with the current project's default credentials so the first login attempt needs
                // no prompt.
                this.Dispatcher.Invoke(() =>
                {
                    form_devLogin = new Form_DevLogin();
                    form_devLogin.Owner = this;

                    form_devLogin.VM.VmPgm.Pgm.CopyFrom(App_Global.CurrentProject.AuthDefault.PgmMaster);
                    form_devLogin.VM.VmSnmp2.Snmp2.CopyFrom(App_Global.CurrentProject.AuthDefault.Snmp2Write);
                    form_devLogin.VM.VmSnmp3.Snmp3.CopyFrom(App_Global.CurrentProject.AuthDefault.Snmp3Master);
                });

                // Defaults are tried silently first. Only when they fail is the dialog shown, and
                // a second failure is reported as a bad password. A cancelled dialog also makes
                // the second call return false and so ends in the bad-password message.
                if (!DoDebug_DeviceLogin(snmpVersion, form_devLogin, false))
                {
                    if (!DoDebug_DeviceLogin(snmpVersion, form_devLogin, true))
                    {
                        throw new BadPasswordException();
                    }
                }

                Cfg_DeviceIxneren cfg = new Cfg_DeviceIxnerenUsb();
                d.PropReading += Dev_PropReading;
                // Serial, product and version come from the last refresh, not from the device just
                // opened.
                cfg.Serial = x_VM.Serial;
                cfg.IxnerenProduct = x_VM.IxnerenProduct;
                cfg.IxnerenVersion = x_VM.IxnerenVersion;
                cfg.Dev = d;

                Task_RunningBootSync.CheckSyncUSB(cfg);

                Dev_ConfigAny devConfig = Dev_ConfigAny.NewDevice(cfg);
                d.PropReading -= Dev_PropReading;

                this.Dispatcher.Invoke(() =>
                {
                    // View model assignments and tab changes are made on the UI thread. Selecting
                    // the config tab here is what lets Config_PropertyChanged start tracking
                    // TabEnabled.
                    x_Config.Dev_Config = null;
                    x_Config.VM.Dev = cfg;
                    x_Config.VM.DevAny = devConfig;
                    x_Config.VM.CanWriteToDevice = x_VM.HasUserPrivileges;
                    x_Config.VM.CanLoadFromFile = x_VM.HasUserPrivileges;
                    x_Config.VM.CanSaveToFile = x_VM.HasUserPrivileges;
                    x_TabConfig.Visibility = Visibility.Visible;
                    x_VM.CloseEnabled = true;
                    x_Tab.SelectedItem = x_TabConfig;
                });
            }
            catch(Exception err)
            {
                // d may already be null, after a cancelled prompt or a failed constructor; the
                // inner try absorbs that.
                try { d.Disconnect(); } catch { }
                d = null;

                // A bad password gets its own message; every other failure shows the generic
                // device config error.
                if (err is BadPasswordException)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        WPFMessageBox.Show(this, TM_Text.BadPassword, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                }
                else
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        WPFMessageBox.Show(this, TM_Text.DeviceConfig, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                }
            }

            // Runs after success and failure alike, so the worker slot and busy flag are always
            // released.
            this.Dispatcher.Invoke(() =>
            {
                th = null;
                x_VM.MyProgress = "";
                x_VM.IsNotBusy = true;
            });
        }

        private void Dev_PropReading(object sender, DeviceOperationEventArgs e)
        {
        }

        /// <summary>
        /// Starts OpenStatus on a worker thread; only one worker may run at a time.
        /// </summary>
        private void ui_Status_Click(object sender, RoutedEventArgs e)
        {
            if (th != null)
                return;

            x_VM.MyProgress = "reading status...";
            th = new Thread(new ParameterizedThreadStart(OpenStatus));
            th.Start();
        }

        /// <summary>
        /// Unlike the other actions, the syslog view is opened directly on the UI thread and th is
        /// not set, so the worker guard does not cover it.
        /// </summary>
        private void SyslogOpen_ButtonClick(object sender, RoutedEventArgs e)
        {
            if (th != null)
                return;

            x_VM.MyProgress = "opening logger...";
            OpenSyslog(null);
        }

        /// <summary>
        /// Worker body for the status tab. Login and error handling match OpenConfig, but it also
        /// removes configs marked NoUsbConfig on older firmware before building the status view
        /// model.
        /// </summary>
        private void OpenStatus(object obj)
        {
            try
            {
                x_VM.IsNotBusy = false;
                d = new DeviceIxneren(0, x_VM.SelectedPortName);
                d.Connect();

                d = (DeviceIxneren)d.GetDevice();

                int snmpVersion = (d.Con as UsbIxnerenConnection).GetSnmpVersion();

                Form_DevLogin form_devLogin = null;
                this.Dispatcher.Invoke(() =>
                {
                    form_devLogin = new Form_DevLogin();
                    form_devLogin.Owner = this;

                    form_devLogin.VM.VmPgm.Pgm.CopyFrom(App_Global.CurrentProject.AuthDefault.PgmMaster);
                    form_devLogin.VM.VmSnmp2.Snmp2.CopyFrom(App_Global.CurrentProject.AuthDefault.Snmp2Write);
                    form_devLogin.VM.VmSnmp3.Snmp3.CopyFrom(App_Global.CurrentProject.AuthDefault.Snmp3Master);
                });

                if (!DoDebug_DeviceLogin(snmpVersion, form_devLogin, false))
                {
                    if (!DoDebug_DeviceLogin(snmpVersion, form_devLogin, true))
                    {
                        throw new BadPasswordException();
                    }
                }

                var ltsConfigs = new System.Collections.Generic.List<BaseConfig>();
                // Configs marked NoUsbConfig are dropped only on older firmware: Device2G6S116E
                // below 42, DeviceIxnerenSwitchERing below 54, and DeviceLan4B2Mini below 39. For
                // example, a 2G6S116E at version 41 loses them, and one at 42 keeps them.
                foreach (BaseConfig config in d.Configs)
                {
                    if (config.GetType().GetCustomAttributes(typeof(NoUsbConfigAttribute), true).FirstOrDefault() is NoUsbConfigAttribute)
                    {
                        if ((d is Device2G6S116E && d.Version < 42) ||
                            (d is DeviceIxnerenSwitchERing && d.Version < 54) ||
                            (d is DeviceLan4B2Mini && d.Version < 39))
                        {
                            ltsConfigs.Add(config);
                        }
                    }
                }
                // Removal happens after the scan, because the collection being enumerated cannot
                // be changed inside the foreach.
                foreach (var noUsb in ltsConfigs)
                    d.Configs.Remove(noUsb);

                Cfg_DeviceIxneren cfg = new Cfg_DeviceIxnerenUsb();
                d.PropReading += Dev_PropReading;
                cfg.IxnerenProduct = x_VM.IxnerenProduct;
                cfg.IxnerenVersion = x_VM.IxnerenVersion;
                cfg.Dev = d;
                Dev_StatusAny devStatus = Dev_StatusAny.NewDevice(cfg);
                d.PropReading -= Dev_PropReading;

                this.Dispatcher.Invoke(() =>
                {
                    // Shows and selects the status tab; d stays connected until the first tab is
                    // selected again.
                    x_Config.Dev_Config = null;
                    x_Status.VM.Dev = cfg;
                    x_Status.VM.DevAny = devStatus;
                    x_TabStatus.Visibility = Visibility.Visible;
                    x_VM.CloseEnabled = true;
                    x_Tab.SelectedItem = x_TabStatus;
                });
            }
            catch (Exception err)
            {
                try { d.Disconnect(); } catch { }
                d = null;

                if (err is BadPasswordException)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        WPFMessageBox.Show(this, TM_Text.BadPassword, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                }
                else
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        WPFMessageBox.Show(this, TM_Text.DeviceConfig, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                }
            }

            this.Dispatcher.Invoke(() =>
            {
                th = null;
                x_VM.MyProgress = "";
                x_VM.IsNotBusy = true;
            });
        }

        /// <summary>
        /// Runs on the UI thread, so its Dispatcher.Invoke calls run inline. The syslog window is
        /// modal, and the device is disconnected only after it closes.
        /// </summary>
        private void OpenSyslog(object obj = null)
        {
            try
            {
                x_VM.IsNotBusy = false;
                d = new DeviceIxneren(0, x_VM.SelectedPortName);
                d.Connect();
                d = (DeviceIxneren)d.GetDevice();

                int snmpVersion = (d.Con as UsbIxnerenConnection).GetSnmpVersion();

                Form_DevLogin form_devLogin = null;
                this.Dispatcher.Invoke(() =>
                {
                    form_devLogin = new Form_DevLogin();
                    form_devLogin.Owner = this;

                    form_devLogin.VM.VmPgm.Pgm.CopyFrom(App_Global.CurrentProject.AuthDefault.PgmMaster);
                    form_devLogin.VM.VmSnmp2.Snmp2.CopyFrom(App_Global.CurrentProject.AuthDefault.Snmp2Write);
                    form_devLogin.VM.VmSnmp3.Snmp3.CopyFrom(App_Global.CurrentProject.AuthDefault.Snmp3Master);
                });

                if (!DoDebug_DeviceLogin(snmpVersion, form_devLogin, false))
                {
                    if (!DoDebug_DeviceLogin(snmpVersion, form_devLogin, true))
                    {
                        throw new BadPasswordException();
                    }
                }

                Cfg_DeviceIxneren cfg = new Cfg_DeviceIxnerenUsb();
                cfg.IxnerenProduct = x_VM.IxnerenProduct;
                cfg.IxnerenVersion = x_VM.IxnerenVersion;
                cfg.Dev = d;

                this.Dispatcher.Invoke(() =>
                {
                    x_VM.CloseEnabled = true;
                });

                Form_SyslogView frm = new Form_SyslogView();
                frm.x_VM.DevIxneren = cfg;
                frm.x_VM.IsUsbConnection = true;

                // Blocks here until the syslog view closes; the device stays logged in meanwhile.
                frm.ShowDialog();
                d.Disconnect();
            }
            catch (Exception err)
            {
                try { d.Disconnect(); } catch { }
                d = null;

                if (err is BadPasswordException)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        WPFMessageBox.Show(this, TM_Text.BadPassword, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                }
                else
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        WPFMessageBox.Show(this, TM_Text.DeviceConfig, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                }
            }

            this.Dispatcher.Invoke(() =>
            {
                th = null;
                x_VM.MyProgress = "";
                x_VM.IsNotBusy = true;
            });
        }

        /// <summary>
        /// Only a return to the first tab does anything. It hides and clears the config and status
        /// tabs, makes the window idle, and releases any open device.
        /// </summary>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (x_Tab.SelectedIndex != 0) return;

            x_TabConfig.Visibility = Visibility.Collapsed;
            x_Config.VM.SelectedGroup = null;
            x_TabStatus.Visibility = Visibility.Collapsed;
            x_Status.VM.SelectedGroup = null;
            

            x_VM.CloseEnabled = false;
            x_VM.IsNotBusy = true;

            // With no device open, nothing further needs releasing.
            if (d == null) return;

            // The views drop their device reference before the device itself is logged out and
            // disconnected.
            x_Config.VM.Dev = null;
            x_Status.VM.Dev = null;
            NullDev();
        }

        /// <summary>
        /// Logout and disconnect are tried separately, so a failing logout still lets the
        /// disconnect run; errors from both are ignored and d always ends up null.
        /// </summary>
        private void NullDev()
        {
            if (d == null) return;

            try { d.Logout(); } catch { }
            try { d.Disconnect(); } catch { }
            d = null;
        }

        /// <summary>
        /// On the first tab this closes the window. On other tabs it returns to the first tab,
        /// which releases the device, unless the tab control is disabled.
        /// </summary>
        private void ui_Close_Click(object sender, RoutedEventArgs e)
        {
            if (x_Tab.SelectedIndex == 0)
            {
                this.Close();
            }
            else
            {
                if (x_Tab.IsEnabled)
                    x_Tab.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Closing is cancelled while a worker is alive, while tabs are locked by a config
        /// operation, or while the window is busy. Only when all three checks pass is IsClosed set
        /// and the close allowed.
        /// </summary>
        private void ChromelessWindow_Closing(object sender, CancelEventArgs e)
        {
            if (th != null && th.IsAlive)
            {
                e.Cancel = true;
            }
            else if (!x_VM.TabEnabled)
            {
                e.Cancel = true;
            }
            else if (!x_VM.IsNotBusy)
            {
                e.Cancel = true;
            }
            else
            {
                x_VM.IsClosed = true;
            }
        }
        
        /// <summary>
        /// Starts DoDebug with DumpMemory on a worker thread.
        /// </summary>
        private void ui_DebugDownload_Click(object sender, RoutedEventArgs e)
        {
            if (th != null)
                return;

            x_VM.MyProgress = "debug download...";
            th = new Thread(new ParameterizedThreadStart(DoDebug));
            th.Start(UsbActions.DumpMemory);
        }

        /// <summary>
        /// Starts DoDebug with ClearMacb on a worker thread.
        /// </summary>
        private void ui_DebugClear_Click(object sender, RoutedEventArgs e)
        {
            if (th != null)
                return;

            x_VM.MyProgress = "debug download...";
            th = new Thread(new ParameterizedThreadStart(DoDebug));
            th.Start(UsbActions.ClearMacb);
        }

        /// <summary>
        /// The boot action needs a successful password prompt before the worker starts.
        /// </summary>
        private void ui_btnBootloader_Click(object sender, RoutedEventArgs e)
        {
            if (th != null)
                return;

            if (ArgProtector.ShowPasswordPrompt())
            {
                x_VM.MyProgress = "debug download...";
                th = new Thread(new ParameterizedThreadStart(DoDebug));
                th.Start(UsbActions.DoBoot);
            }
        }

        /// <summary>
        /// Runs one debug action on a fresh connection. obj must be a boxed UsbActions;
        /// ui_Reset_Click also calls this synchronously on the UI thread.
        /// </summary>
        private void DoDebug(object obj)
        {
            try
            {
                x_VM.IsNotBusy = false;
                d = new DeviceIxneren(0, x_VM.SelectedPortName);
                d.Connect();

                d = (DeviceIxneren)d.GetDevice();

                int snmpVersion = (d.Con as UsbIxnerenConnection).GetSnmpVersion();

                Form_DevLogin form_devLogin = null;
                this.Dispatcher.Invoke(() =>
                {
                    form_devLogin = new Form_DevLogin();
                    form_devLogin.Owner = this;

                    form_devLogin.VM.VmPgm.Pgm.CopyFrom(App_Global.CurrentProject.AuthDefault.PgmMaster);
                    form_devLogin.VM.VmSnmp2.Snmp2.CopyFrom(App_Global.CurrentProject.AuthDefault.Snmp2Write);
                    form_devLogin.VM.VmSnmp3.Snmp3.CopyFrom(App_Global.CurrentProject.AuthDefault.Snmp3Master);
                });

                // Defaults are tried silently, then with the prompt. The result of the prompted
                // attempt is not checked here, unlike in the other worker methods.
                if (!DoDebug_DeviceLogin(snmpVersion, form_devLogin, false))
                {
                    DoDebug_DeviceLogin(snmpVersion, form_devLogin, true);
                }

                // Only five members have a case. Config, Status, Syslog and Reset fall through
                // without an action but are still logged out below.
                switch ((UsbActions)obj)
                {
                    case UsbActions.DumpMemory:
                        TestDebugUsb.Dump(d, x_VM.IxnerenProduct, x_VM.IxnerenVersion);
                        break;
                    case UsbActions.ClearMacb:
                        TestDebugUsb.Clear(d, x_VM.IxnerenProduct, x_VM.IxnerenVersion);
                        break;
                    case UsbActions.ClearSyslog:
                        TestDebugUsb.ClearSyslog(d, x_VM.IxnerenProduct, x_VM.IxnerenVersion);
                        break;
                    case UsbActions.ClearUptime:
                        TestDebugUsb.ClearUptime(d, x_VM.IxnerenProduct, x_VM.IxnerenVersion);
                        break;
                    case UsbActions.DoBoot:
                        TestDebugUsb.DoBoot(d, x_VM.IxnerenProduct, x_VM.IxnerenVersion);
                        break;
                }

                // After DoBoot the device is neither logged out nor disconnected, and d keeps its
                // reference.
                if ((UsbActions)obj != UsbActions.DoBoot)
                {
                    d.Logout();

                    d.Disconnect();
                }
            }
            catch (Exception err)
            {
                try { d.Disconnect(); } catch { }
                d = null;

                if (err is BadPasswordException)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        WPFMessageBox.Show(this, TM_Text.BadPassword, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                }
                else
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        WPFMessageBox.Show(this, TM_Text.DeviceConfig, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                }
            }

            this.Dispatcher.Invoke(() =>
            {
                th = null;
                x_VM.MyProgress = "";
                x_VM.IsNotBusy = true;
            });
        }

        /// <summary>
        /// Forwards the routed command to the config page's read handler.
        /// </summary>
        private void ReadConfigPage_Execute(object sender, ExecutedRoutedEventArgs e)
        {
            x_Config.read_Click(null, null);
        }

        /// <summary>
        /// Forwards the routed command to the config page's write handler.
        /// </summary>
        private void WriteConfigPage_Execute(object sender, ExecutedRoutedEventArgs e)
        {
            x_Config.write_Click(null, null);
        }

        /// <summary>
        /// Both commands are allowed only while the config tab is selected. When the check fails
        /// for read or write, a pair of log entries is added each time it is queried: the command
        /// as executed and as failed.
        /// </summary>
        private void ConfigPage_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (x_Tab.SelectedItem == x_TabConfig);
            if (e.Command == ReadConfigPage)
            {
                if (!e.CanExecute)
                {
                    App_Global.AddLog(new Share.Log_UserCmdExecute(Share.E_Log_UserCommand.DevConfigRead));
                    App_Global.AddLog(new Share.Log_UserCmdFailed(Share.E_Log_UserCommand.DevConfigRead));
                }
            }
            else if (e.Command == WriteConfigPage )
            {
                if (!e.CanExecute)
                {
                    App_Global.AddLog(new Share.Log_UserCmdExecute(Share.E_Log_UserCommand.DevConfigWrite));
                    App_Global.AddLog(new Share.Log_UserCmdFailed(Share.E_Log_UserCommand.DevConfigWrite));
                }
            }
        }
    }

    /// <summary>
    /// Actions a worker or the reset can run. DoDebug handles DumpMemory, ClearMacb, ClearSyslog,
    /// ClearUptime and DoBoot; the other four reach no case there.
    /// </summary>
    public enum UsbActions
    {
        Config,
        Status,
        Syslog,
        Reset,
        DumpMemory,
        ClearMacb,
        ClearSyslog,
        ClearUptime,
        DoBoot
    }
}
