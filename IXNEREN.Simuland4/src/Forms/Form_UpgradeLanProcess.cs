/*
 * Runs a firmware upgrade of one LAN device in a window whose XAML is bound to the upgrade
 * process's view model, so log lines, progress and the reset flag flow from the process into the
 * UI. The constructor picks the Mios or the base upgrade process by device type and installs the
 * message-box callbacks the process calls at the end. RunWorkerAsync can first back up the device
 * configuration. SaveFromDevice downloads it into a temp file on a worker thread behind a modal
 * progress form, and SaveConfiguration then copies either that file or the project's file to a
 * place the user picks. Windows sharing one JoinedProccess collection release the static
 * CanDoReset signal together once all of them wait for reset, and the close button sweeps the
 * error-free ones away.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using DeviceGenerator;
using IXNEREN.Controls;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Share.MessageBox;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4.Forms;
using IXNEREN.Simuland4.SnmpSharpNet;
using IXNEREN.Translates;
using Syncfusion.Windows.Shared;
using Timer = System.Timers.Timer;
using MessageBoxResult = IXNEREN.Share.MessageBox.MessageBoxResult;
using MessageBoxButton = IXNEREN.Share.MessageBox.MessageBoxButton;
using MessageBoxImage = System.Windows.MessageBoxImage;

namespace IXNEREN.Simuland4.Forms;

/// <summary>
/// Interakční logika pro Form_UpgradeLanProcess.xaml
/// </summary>
public partial class Form_UpgradeLanProcess : ChromelessWindow
{
    /// <summary>
    /// The default value is one collection created once in the metadata, so every window that never
    /// assigns JoinedProccess shares that same instance; the reset check and the close sweep both
    /// treat it as the group of upgrades that belong together.
    /// </summary>
    public static readonly DependencyProperty JoinedProccessProperty = DependencyProperty.Register(
                                                                                                   "JoinedProccess",
                                                                                                   typeof(ObservableCollection<Form_UpgradeLanProcess>),
                                                                                                   typeof(Form_UpgradeLanProcess),
                                                                                                   new UIPropertyMetadata(new ObservableCollection<Form_UpgradeLanProcess>()));
    #region Privates

    /// <summary>
    /// Instance of device upgrade process object
    /// </summary>
    private UpgradeProcess _process;

    /// <summary>
    /// Runtime type of the firmware passed to the constructor; RunWorkerAsync compares it with
    /// FwIxnerenPoE and FwIxnerenMise to choose the warning text.
    /// </summary>
    private readonly Type _upgradeFirmwareType;

    /// <summary>
    /// Instantiates UpgradeProcess object, initializes UI and data context, subscribes to ViewModel events
    /// </summary>
    /// <param name="device">Device metadata</param>
    public Form_UpgradeLanProcess(Cfg_DeviceIxnerenFound device, FwBase fw, XmlDocument decryptedFwXml, System.Windows.Threading.Dispatcher dispatcher)
    {
        C_ShareGlobal.SetThreadLanguage();

        InitializeComponent();

        // A Mios device gets the UpgradeProcessMios variant, with the cast following the type
        // check; every other found device uses the base UpgradeProcess.
        if (device is Cfg_DeviceMiosFound)
            _process = new UpgradeProcessMios((Cfg_DeviceMiosFound)device, fw, decryptedFwXml, dispatcher);
        else
            _process = new UpgradeProcess(device, fw, decryptedFwXml, dispatcher);

        _upgradeFirmwareType = fw.GetType();

        // The XAML binds to the view model rather than to the process, so the UI updates through
        // its change notifications.
        DataContext = _process.x_VM;

        // The process calls these callbacks and the message boxes they open are owned by this
        // window.
        _process.x_VM.ShowWarningAfterError = () => WPFMessageBox.Show(this, TM_Text.UpgradeWarningMessageAfterError, TM_Text.Label_ActionWarning, MessageBoxButton.OK, MessageBoxImage.Warning);
        // Returns OK without showing anything unless the device's product maps to the
        // TurrisEurekaLongLife project and the firmware's major version compares equal to 69 under
        // that project's rules; only then is the information box shown and its result returned.
        _process.x_VM.ShowWarningAfterFinish = () =>
                                               {
                                                   try
                                                   {
                                                       E_Projects project = ProductIxnerenExtensions.GetValueFromStringName<DeviceGenerator.ProductIxneren>(device.Product).GetProjectFromProduct();
                                                       if (project == E_Projects.TurrisEurekaLongLife)
                                                       {
                                                           if (FwVersionPositionalComparer.Default.CompareMajorVersion(fw.Version, new FwVersion("69.0"), project) == 0)
                                                               return WPFMessageBox.Show(this, TM_Text.UpgradeInformationMessageAfterFinish, TM_Text.Label_ActionInformation, MessageBoxButton.OK, MessageBoxImage.Information);
                                                       }
                                                       return MessageBoxResult.OK;
                                                   }
                                                   catch (Exception)
                                                   {
                                                       // Outside a debugger the failure is reported only as
                                                       // MessageBoxResult.None, which the process can tell
                                                       // apart from OK.
                                                       if (Debugger.IsAttached)
                                                           Debugger.Break();
                                                       return MessageBoxResult.None;
                                                   }
                                               };

        // Watching WaitForReset is how this window takes part in the group-wide reset decision.
        _process.x_VM.PropertyChanged += x_VM_PropertyChanged;

        SetAutoscrollToBottom();
    }

    /// <summary>
    /// Pass-through to the view model flag, so other windows in JoinedProccess can read this
    /// window's state during their own reset check.
    /// </summary>
    public bool WaitForReset
    {
        get
        {
            return _process.x_VM.WaitForReset;
        }

        set
        {
            _process.x_VM.WaitForReset = value;
        }
    }

    public ObservableCollection<Form_UpgradeLanProcess> JoinedProccess
    {
        get
        {
            return (ObservableCollection<Form_UpgradeLanProcess>)GetValue(JoinedProccessProperty);
        }

        set
        {
            SetValue(JoinedProccessProperty, value);
        }
    }

    #endregion Privates

    #region Methods

    /// <summary>
    /// Determines whether to reset the upgraded devices. Devices are reset once
    /// all joined upgrade processes wait for reset
    /// </summary>
    /// <param name="sender">Source of event</param>
    /// <param name="e">Event arguments</param>
    private void x_VM_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Only WaitForReset changes matter here; Progress, IsComplete and the other notifications
        // are ignored.
        if (e.PropertyName == nameof(Form_UpgradeLanProcess_VM.WaitForReset))
        {
            // The event may arrive off the UI thread, so the check runs synchronously through
            // Dispatcher.Invoke, because dependency property values can be read only on the
            // window's own thread. With three joined windows of which two wait, All yields false;
            // when the third sets its flag, All yields true and the reset is released. An empty
            // collection also makes All true.
            bool allWait = false;
            Dispatcher.Invoke(new Action(() =>
                                         {
                                             allWait = JoinedProccess.All(x => x.WaitForReset);
                                         }));
            // CanDoReset is static on UpgradeProcess, so one Set here releases the reset for every
            // process that waits on it.
            if (allWait)
                UpgradeProcess.CanDoReset.Set();
        }
    }

    /// <summary>
    /// Subscribes to log window property changed event and determines whether to perform auto scrolling to the bottom
    /// of log listview
    /// </summary>
    private void SetAutoscrollToBottom()
    {
        // Only Add actions scroll, to the newest item; removals and resets leave the position
        // alone. The scroll is queued with BeginInvoke instead of run inline, because the
        // collection may change off the UI thread.
        _process.x_VM.LogWindow.CollectionChanged += (sender, e) =>
                                                     {
                                                         if (e.Action == NotifyCollectionChangedAction.Add)
                                                         {
                                                             Dispatcher.BeginInvoke(new Action(() =>
                                                                                                   {
                                                                                                       x_logWnd.ScrollIntoView(x_logWnd.Items[x_logWnd.Items.Count - 1]);
                                                                                                   }));
                                                         }
                                                     };
    }

    /// <summary>
    /// Saves configuration of device on which upgrade is performed
    /// </summary>
    private DialogResult SaveConfiguration()
    {
        // Stays null when the device being upgraded is not in the current project; the null then
        // disables the project-file option and the tab lookup.
        Cfg_Device deviceInProject = null;
        try
        {
            // The project device is matched by serial, taking the first hit. An upgrade device of
            // any other type throws, and the catch returns None, which RunWorkerAsync treats as
            // not cancelled, so the upgrade still starts.
            if (_process.UpgradeIxnerenDevice is UpgradeMiosDevice)
            {
                deviceInProject = App_Global.CurrentProject.Devices2.OfType<Cfg_DeviceMios>().FirstOrDefault(x => x.Serial.Equals(_process.UpgradeIxnerenDevice.Serial));
            }
            else if (_process.UpgradeIxnerenDevice is UpgradeIxnerenDevice)
            {
                deviceInProject = App_Global.CurrentProject.Devices2.OfType<Cfg_DeviceIxneren>().FirstOrDefault(x => x.Serial.Equals(_process.UpgradeIxnerenDevice.Serial));
            }
            else
            {
                throw new NotImplementedException("File: " + new StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber());
            }
        }
        catch (Exception)
        {
            return Forms.DialogResult.None;
        }
        
        // The loop repeats only when the user chooses FromDevice but no device copy exists, which
        // makes it download again.
        while (true)
        {
            // Three-state result: true means a temp file exists at path, false means there is no
            // device copy but the flow goes on, and null means the user cancelled, which returns
            // Cancel and stops the upgrade.
            bool? result = SaveFromDevice(out string path);
            if (result == null)
            {
                return Forms.DialogResult.Cancel;
            }

            // Tells the question dialog whether saving the project's copy is possible.
            bool configFileExists = deviceInProject != null && File.Exists(deviceInProject.ConfigFilenameFull);

            Form_UpgradeSaveQuestion form_save = new Form_UpgradeSaveQuestion(TM_Question.SaveConfiguration, TM_Text.SaveAs, configFileExists);
            form_save.Owner = Owner;
            form_save.ShowDialog();

            // On Cancel the method leaves at once without touching any open tabs.
            if (form_save.Result == Forms.DialogResult.Cancel)
                return form_save.Result;

            // The device's configuration tab in the main window, if one is open; it is closed
            // after saving so it does not keep showing a configuration the upgrade replaces.
            FrameworkElement configPage = ((Form_Main)Application.Current.MainWindow).TabControlManager.GetControl(deviceInProject, TabControls.ConfigTab);

            switch (form_save.Result)
            {
                // The open config tab is closed first, then the project's configuration file is
                // copied to a location the user chooses.
                case Forms.DialogResult.FromProject:
                    {
                        if (configPage != null)
                        {
                            ((Form_Main)Application.Current.MainWindow).TabControlManager.CloseControl(configPage, false, false);
                            configPage = null;
                        }
                        SaveAs(deviceInProject, deviceInProject.ConfigFilenameFull);
                        break;
                    }
                case Forms.DialogResult.FromDevice:
                    {
                        // true means a downloaded temp file exists, so MoveTo copies it to the
                        // chosen place and deletes the temp file; false goes back to the top of
                        // the loop and downloads again.
                        if (result == true)
                        {
                            MoveTo(_process.UpgradeIxnerenDevice, path);
                        }
                        else
                        {
                            continue;
                        }

                        break;
                    }
            }

            // A tab that is still open at this point is flagged as closed and then closed.
            if (configPage != null)
            {
                if (configPage is Con_DeviceConfig)
                    (configPage as Con_DeviceConfig).IsClosed = true;

                ((Form_Main)Application.Current.MainWindow).TabControlManager.CloseControl(configPage, false, false);
            }

            // Any choice other than Cancel lets RunWorkerAsync go on with the upgrade.
            return form_save.Result;
        }
    }

    /// <summary>
    /// Prepares temporary path to store device configuration downloaded from device
    /// </summary>
    /// <param name="device">Device which configuration will be downloaded</param>
    /// <returns>Full path to temporary file presented as a string</returns>
    private string PrepareTempPath(Cfg_Device device)
    {
        // The base file name is the serial for both device kinds and Product_Id for any other
        // device.
        string serialNumber = null;
        if (device is Cfg_DeviceIxneren)
            serialNumber = (device as Cfg_DeviceIxneren).Serial;
        else if (device is Cfg_DeviceMios)
            serialNumber = (device as Cfg_DeviceMios).Serial;
        else
            serialNumber = device.Product + "_" + device.Id;

        // Returns null when the project directory is missing; SaveFromDevice then leaves fileName
        // null and reports that there is no device copy.
        if (!Directory.Exists(App_Project.CurrentProject.ProjectDir))
            return null;

        if (!Directory.Exists(App_Project.CurrentProject.ProjectDir + @"\Temp"))
            Directory.CreateDirectory(App_Project.CurrentProject.ProjectDir + @"\Temp");

        string tempPath = App_Project.CurrentProject.ProjectDir + @"\Temp\" + serialNumber + ".sim4";

        // Settles name clashes: an existing file older than a month is deleted and its name
        // reused, and a newer one moves the name to the next counter suffix. Example for serial
        // ABC, with ABC.sim4 two days old and ABC_1.sim4 two months old: ABC.sim4 is kept and the
        // name becomes ABC_1.sim4, which is old and deleted, so ABC_1.sim4 is returned.
        for (int counter = 1; File.Exists(tempPath);)
        {
            FileInfo file = new FileInfo(tempPath);
            if (file.CreationTime < DateTime.Now.AddMonths(-1))
                file.Delete();
            else
                tempPath = App_Project.CurrentProject.ProjectDir + @"\Temp\" + serialNumber + "_" + counter++ + ".sim4";
        }

        return tempPath;
    }

    /// <summary>
    /// Downloads the device configuration on an STA worker while a modal progress form runs. It
    /// returns true with filePath set when a temp name was prepared, false when the progress form
    /// closes with a true dialog result, the user skips or no name could be made, and null when the
    /// user cancels after a download error.
    /// </summary>
    private bool? SaveFromDevice(out string filePath)
    {
        filePath = string.Empty;
        try
        {
            // These are recreated on every retry, so a new attempt never reuses an old form, wait
            // handle or error code.
            EventWaitHandle wait;
            Form_ProgressProcessScreen form;
            string fileName;
            // The worker writes error only inside Dispatcher.Invoke on the UI thread, and it is
            // read after ShowDialog returns.
            int error;// 0 = Ok, 1 = Error, 2 = Bad password
            while (true)
            {
                wait = new AutoResetEvent(false);
                fileName = null;
                error = 0;
                form = new Form_ProgressProcessScreen()
                       {
                           Owner = Application.Current.MainWindow
                       };
                // Worker sequence: build a non-project device object for the upgrade device,
                // connect, download, wait for the upgrade to stop before disconnecting, close the
                // progress form, then block until the UI thread supplies a file name to save into.
                Thread threadD = new Thread(() =>
                                            {
                                                Dev_ConfigAny device = null;
                                                try
                                                {
                                                    if (_process.UpgradeIxnerenDevice is UpgradeIxnerenDevice)
                                                    {
                                                        device = Dev_ConfigAny.NewDeviceNonProject(_process.UpgradeIxnerenDevice);
                                                    }
                                                    else if (_process.UpgradeIxnerenDevice is UpgradeMiosDevice)
                                                    {
                                                        device = Dev_ConfigAny.NewDeviceNonProject(Cfg_DeviceMios.Convert((UpgradeMiosDevice)_process.UpgradeIxnerenDevice));
                                                    }
                                                    else
                                                    {
                                                        throw new NotImplementedException("File: " + new StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber());
                                                    }

                                                    // The download reports its percentage as text in
                                                    // PropertyName, which is converted to an int for the
                                                    // progress bar.
                                                    device.DownloadProgressChanged += (sender, e) =>
                                                                                      {
                                                                                          Dispatcher.BeginInvoke(new Action(() =>
                                                                                                                            {
                                                                                                                                form.ProgressBarValue = Convert.ToInt32(e.PropertyName);
                                                                                                                            }));
                                                                                      };

                                                    try
                                                    {
                                                        Dispatcher.BeginInvoke(new Action(() =>
                                                                                          {
                                                                                              form.OperationStatusText = TM_Progress.Connecting;
                                                                                          }));

                                                        device.Connect(true);
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        // A bad password over Pgm, or an SnmpException over
                                                        // SNMPv2 or SNMPv3, counts as a credentials problem
                                                        // (error 2, which leads to the login prompt); any
                                                        // other connect failure is error 1.
                                                        if (((e is BadPasswordException) && (_process.UpgradeIxnerenDevice as Cfg_DeviceIxneren).ProtocolConn == E_Protocol.Pgm)
                                                            || ((e is SnmpException) && ((_process.UpgradeIxnerenDevice as Cfg_DeviceIxneren).ProtocolConn == E_Protocol.Snmp2 || (_process.UpgradeIxnerenDevice as Cfg_DeviceIxneren).ProtocolConn == E_Protocol.Snmp3)))
                                                        {
                                                            // Setting error and closing the form in one UI call
                                                            // means error is already set when ShowDialog
                                                            // returns.
                                                            Dispatcher.Invoke(new Action(() =>
                                                                                         {
                                                                                             error = 2;
                                                                                             form.Close();
                                                                                         }));
                                                            return;
                                                        }
                                                        else
                                                        {
                                                            Dispatcher.Invoke(new Action(() =>
                                                                                         {
                                                                                             error = 1;
                                                                                             form.Close();
                                                                                         }));
                                                            return;
                                                        }
                                                    }

                                                    Dispatcher.BeginInvoke(new Action(() =>
                                                                                      {
                                                                                          form.OperationStatusText = TM_Progress.Downloading;
                                                                                      }));

                                                    device.Download();

                                                    Dispatcher.BeginInvoke(new Action(() =>
                                                                                      {
                                                                                          form.OperationStatusText = TM_Progress.Logout;
                                                                                      }));

                                                    // Polls every 100 ms and disconnects only once the
                                                    // view model reports that no upgrade is running.
                                                    while (true)
                                                    {
                                                        if (!_process.x_VM.IsUpgradeInProgress)
                                                        {
                                                            device.Disconnect();
                                                            break;
                                                        }
                                                        Thread.Sleep(100);
                                                    }
                                                }
                                                catch (Exception)
                                                {
                                                    Dispatcher.Invoke(new Action(() =>
                                                                                 {
                                                                                     error = 1;
                                                                                     form.Close();
                                                                                 }));
                                                    return;
                                                }

                                                // Invoke rather than BeginInvoke, so the bar shows
                                                // 100 before the close is queued.
                                                Dispatcher.Invoke(new Action(() =>
                                                                             {
                                                                                 form.ProgressBarValue = 100;
                                                                             }));

                                                Dispatcher.BeginInvoke(new Action(() =>
                                                                                  {
                                                                                      form.Close();
                                                                                  }));

                                                // Blocks until the UI thread has prepared fileName
                                                // and set the handle; a null name skips saving.
                                                wait.WaitOne();

                                                if (fileName != null)
                                                    device.SaveFile(fileName);
                                            }
                       );
                // A background thread does not keep the application alive if it is still blocked
                // here at shutdown.
                threadD.SetApartmentState(ApartmentState.STA);
                threadD.IsBackground = true;
                C_ShareGlobal.SetThreadLanguage(threadD);
                threadD.Start();

                // Modal, and returns once the worker closes the form.
                bool? resultForm = form.ShowDialog();

                if (resultForm == true)
                {
                    return false;
                }
                else
                {
                    Owner.Activate();
                    switch (error)
                    {
                        case 1:
                            {
                                // Yes repeats the download, No goes on without a device copy
                                // (false), and Cancel returns null, which aborts the save and the
                                // upgrade.
                                MessageBoxResult result = WPFMessageBox.Show(Owner, TM_Text.DownloadError, TM_Text.SaveError, MessageBoxButton.YesNoCancel, MessageBoxImage.Error);
                                if (result == MessageBoxResult.Yes)
                                {
                                    continue;
                                }
                                else if (result == MessageBoxResult.No)
                                {
                                    return false;
                                }
                                else if (result == MessageBoxResult.Cancel)
                                {
                                    return null;
                                }

                                break;
                            }
                        case 2:
                            {
                                // The login prompt decides the next step: false, or an exception,
                                // ends with false; true or null goes round the loop and tries the
                                // download again.
                                bool? passwordResult = false;
                                try
                                {
                                    passwordResult = Form_DevLogin.ShowLogin(_process.UpgradeIxnerenDevice);
                                }
                                catch (Exception)
                                {
                                    return false;
                                }
                                if (passwordResult == false)
                                {
                                    return false;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                    }

                    try
                    {
                        // If preparing the path fails, fileName stays null and the worker skips
                        // saving, and false is returned because no device copy exists.
                        filePath = fileName = PrepareTempPath(_process.UpgradeIxnerenDevice);
                    }
                    catch (Exception)
                    {
                        if (Debugger.IsAttached)
                            Debugger.Break();
                    }
                    // Releases the worker so it saves into fileName, or skips saving when the name
                    // is null.
                    wait.Set();
                    // true only when a non-empty temp name was produced.
                    return !string.IsNullOrEmpty(fileName);
                }
            }
        }
        catch
        {
            // Any unexpected exception is reported and mapped to false, so SaveConfiguration does
            // not treat it as a cancel.
            WPFMessageBox.Show(Owner, TM_Text.NotImplemented, TM_Text.SaveError, MessageBoxButton.OK, MessageBoxImage.Error);
            return false;
        }
    }

    /// <summary>
    /// Invokes method that starts upgrade
    /// </summary>
    /// <param name="askForSaveBefore">Flag that determines whether ask
    /// user for saving device configuration</param>
    public void RunWorkerAsync(bool askForSaveBefore)
    {
        // When asked, the configuration backup and a warning come first, and the window is shown
        // modally; otherwise the upgrade starts at once and the window is shown modeless.
        if (askForSaveBefore)
        {
            if (SaveConfiguration() != Forms.DialogResult.Cancel)
            {
                string customMessage = string.Empty;

                // PoE and Mise firmware get only the general warning; any other firmware gets the
                // VLAN warning placed before it.
                if (_upgradeFirmwareType.Equals(typeof(FwIxnerenPoE)) || _upgradeFirmwareType.Equals(typeof(FwIxnerenMise)))
                    customMessage = TM_Text.UpgradeWarningMessage;
                else
                    customMessage = TM_Text.WarningUpgradeOverVLAN + Environment.NewLine + Environment.NewLine + TM_Text.UpgradeWarningMessage;

                Form_CustomMessageBox warningMsgBox = new Form_CustomMessageBox(this.Owner, TM_Text.Label_ActionWarning.ToUpper(), customMessage, @"pack://application:,,,/Images/ico/128/warning_ico.png", TM_Text.ButtonLabel_ShowChangelog, () => { App_Global.ShowChangelog(); });
                bool? result = warningMsgBox.ShowDialog();

                // Only an explicit false from the warning box stops the upgrade; true or null goes
                // on.
                if (result == false)
                    return;

                // The process is started before ShowDialog, because ShowDialog blocks until the
                // window closes.
                _process.RunWorkerAsync();
                ShowDialog();
            }
        }
        else
        {
            _process.RunWorkerAsync();
            Show();
        }
    }

    /// <summary>
    /// Makes the Close button (X) on the upper right of the form hidden
    /// </summary>
    /// <param name="sender">Source of event</param>
    /// <param name="e">Event argument</param>
    private void ChromelessWindow_Loaded(object sender, RoutedEventArgs e)
    {
        // If the template has no CloseButton part, the title bar is left unchanged; the form's own
        // close button is wired to CloseButton_Click.
        TitleButton titleButton = GetTemplateChild("CloseButton") as TitleButton;
        if (titleButton != null)
            titleButton.Visibility = Visibility.Collapsed;
    }

    /// <summary>
    /// Handles the event caused by clicking the Close button
    /// </summary>
    /// <param name="sender">Source of event</param>
    /// <param name="e">Event arguments</param>
    private void CloseButton_Click(object sender, RoutedEventArgs e)
    {
        // The project device is looked up by serial as in SaveConfiguration. For an unknown
        // upgrade device type the catch returns early, and the window stays open.
        Cfg_Device device = null;
        try
        {
            if (_process.UpgradeIxnerenDevice is UpgradeMiosDevice)
            {
                device = App_Global.CurrentProject.Devices2.OfType<Cfg_DeviceMios>().FirstOrDefault(x => x.Serial.Equals(_process.UpgradeIxnerenDevice.Serial));
            }
            else if (_process.UpgradeIxnerenDevice is UpgradeIxnerenDevice)
            {
                device = App_Global.CurrentProject.Devices2.OfType<Cfg_DeviceIxneren>().FirstOrDefault(x => x.Serial.Equals(_process.UpgradeIxnerenDevice.Serial));
            }
            else
            {
                throw new NotImplementedException("File: " + new StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber());
            }
        }
        catch (Exception)
        {
            return;
        }

        // After an upgrade without error, if the project still holds a config file, both the
        // downloaded and the project config files are deleted and the device is marked not loaded.
        // Because && binds tighter than ||, this happens for every device except an
        // UpgradeIxnerenDevice whose firmware type is MPoE or uSemi.
        if (!_process.WasError && device != null && File.Exists(device.ConfigFilenameFull))
        {
            if (!(_process.UpgradeIxnerenDevice is UpgradeIxnerenDevice dev) || dev.Firmware.FwHeader.FwData.FwType != FwType.MPoE && dev.Firmware.FwHeader.FwData.FwType != FwType.uSemi)
            {
                device.IsLoaded = false;
                File.Delete(device.ConfigDownloadFilenameFull);
                File.Delete(device.ConfigFilenameFull);
            }
        }

        Close();

        // The removal is only queued, so the Count check below still includes this window. With
        // this window and one other, Count is 2 and the sweep runs; with this window alone, Count
        // is 1 and nothing more happens.
        Dispatcher.BeginInvoke(new Action(() =>
                                          {
                                              JoinedProccess.Remove(this);
                                          }));

        if (JoinedProccess.Count > 1)
            Dispatcher.BeginInvoke(new Action(() =>
                                              {
                                                  // Iterates a ToArray snapshot so that items can be
                                                  // removed during the pass; the lambda always returns
                                                  // true, so All visits every window and closes each
                                                  // one that had no error.
                                                  JoinedProccess.ToArray().All(x =>
                                                                               {
                                                                                   if (!x._process.WasError)
                                                                                   {
                                                                                       JoinedProccess.Remove(x);
                                                                                       x.Close();
                                                                                   }
                                                                                   return true;
                                                                               });
                                              }));
    }

    /// <summary>
    /// The default file name is the serial; for other device kinds no dialog is built and null is
    /// returned.
    /// </summary>
    private System.Windows.Forms.FileDialog SaveAsDialog(Cfg_Device device)
    {
        System.Windows.Forms.FileDialog saveAs = new System.Windows.Forms.SaveFileDialog();

        if (device is Cfg_DeviceIxneren)
            saveAs.FileName = (device as Cfg_DeviceIxneren).Serial;
        else if (device is Cfg_DeviceMios)
            saveAs.FileName = (device as Cfg_DeviceMios).Serial;
        else
            return null;

        saveAs.DefaultExt = "sim4";
        saveAs.Filter = $"Simuland.v4 files (*.sim4)|*.sim4";

        return saveAs;
    }

    #endregion Methods

    /// <summary>
    /// The source file is deleted after the save dialog whether or not the user saved a copy.
    /// </summary>
    private void MoveTo(Cfg_Device device, string fullPath)
    {
        SaveAs(device, fullPath);
        File.Delete(fullPath);
    }

    private void SaveAs(Cfg_Device device, string fullPath)
    {
        System.Windows.Forms.FileDialog saveAs = SaveAsDialog(device);
        // A failed copy shows an error and reopens the dialog; the loop ends on a successful copy,
        // which may overwrite an existing file, or when the user cancels.
        while (saveAs.ShowDialog(C_OldWindow.GetIWin32Window(Owner)) == System.Windows.Forms.DialogResult.OK)
        {
            try
            {
                File.Copy(fullPath, saveAs.FileName, true);
                break;
            }
            catch
            {
                WPFMessageBox.Show(this, TM_Text.SaveError);
            }
        }
    }
}

/// <summary>
/// Class that provides properties necessary for communication 
/// between UpgradeProcess object and UI content (xaml) via ViewModel
/// </summary>
public class Form_UpgradeLanProcess_VM : INotifyPropertyChanged
{
    #region Privates

    private bool _isUpgradeInProgress;
    private int _progress;
    private bool _isComplete;
    private bool _waitForReset;
    private ObservableCollection<string> _logWindow = new ObservableCollection<string>();

    #endregion Privates

    #region Methods

    public Form_UpgradeLanProcess_VM()
    {

    }

    #endregion Methods

    #region Properties

    /// <summary>
    /// Raises no change notification; the SaveFromDevice worker polls it to know when it may
    /// disconnect.
    /// </summary>
    public bool IsUpgradeInProgress
    {
        get { return _isUpgradeInProgress; }
        set { _isUpgradeInProgress = value; }
    }

    /// <summary>
    /// The form's SetAutoscrollToBottom subscribes to this collection's Add events.
    /// </summary>
    public ObservableCollection<string> LogWindow
    {
        get { return _logWindow; }
        private set { _logWindow = value; DoPropertyChanged("LogWindow"); }
    }

    /// <summary>
    /// Clamps to the range 0 to 100, so -5 is stored as 0 and 150 as 100, and raises a notification
    /// even when the stored value does not change.
    /// </summary>
    public int Progress
    {
        get { return _progress; }
        set
        {
            if (value < 0)
                _progress = 0;
            else if (value > 100)
                _progress = 100;
            else
                _progress = value;

            DoPropertyChanged("Progress");
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    private void DoPropertyChanged(string pn)
    {
        if (PropertyChanged != null)
            PropertyChanged(this, new PropertyChangedEventArgs(pn));
    }

    public bool IsComplete
    {
        get { return _isComplete; }
        set
        {
            _isComplete = value;
            DoPropertyChanged("IsComplete");
        }
    }

    /// <summary>
    /// The notification raised here is what drives the form's group reset check.
    /// </summary>
    public bool WaitForReset
    {
        get { return _waitForReset; }
        set
        {
            _waitForReset = value;
            DoPropertyChanged("WaitForReset");
        }
    }

    /// <summary>
    /// Both callbacks are assigned in the form's constructor and stay null on a view model that was
    /// built without it.
    /// </summary>
    public Func<MessageBoxResult> ShowWarningAfterError { get; set; }

    public Func<MessageBoxResult> ShowWarningAfterFinish { get; set; }

    #endregion Properties
}
