/*
 * Main ribbon window: it sets up global state, the docking area and the view-model, and sends
 * every custom routed command through one CanExecute and one Executed handler registered on the
 * window. Most commands are enabled only when VPN is off or this instance is the VPN master, and
 * the specific check or action is then delegated to a matching method. On its first Loaded event
 * the window reads command-line credentials, closes the splash screen, logs in, loads the user's
 * projects and reports load errors and restored projects, then checks silently for software and
 * certificate updates. Changes of the view-model's IsProjectOpen switch the dock between showing
 * only the projects tab and showing project tabs, and closing the window first tries to close the
 * current project.
 */
using IXNEREN.Controls;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Simuland4.Properties;
using IXNEREN.Simuland4.Tools;
using IXNEREN.Simuland4.Topology;
using IXNEREN.Simuland4.UpdateCertificate;
using IXNEREN.Translates;
using Serilog.Events;
using Syncfusion.SfSkinManager;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using Clipboard = System.Windows.Clipboard;
using MessageBox = IXNEREN.Share.MessageBox.WPFMessageBox;
using MessageBoxButton = IXNEREN.Share.MessageBox.MessageBoxButton;
using MessageBoxResult = IXNEREN.Share.MessageBox.MessageBoxResult;

namespace IXNEREN.Simuland4.Forms;

/// <summary>
///     Interakční logika pro Form_Main.xaml
/// </summary>
public partial class Form_Main : RibbonWindow, IComponentConnector
{
    bool _swUpdateSilent;
    bool _noUserInteraction;
    /// <summary>
    /// Passed both to App_Global.Title.BetaString and to the initial notes text shown in
    /// x_dock_Loaded.
    /// </summary>
    const string _betaString = "RC";

    /// <summary>
    /// Created in the constructor, so it already exists when x_dock_Loaded and x_VM_PropertyChanged
    /// use it later.
    /// </summary>
    public TabControlDockingManager TabControlManager;
    bool _dllErrorBoxShown;
    /// <summary>
    /// Loaded can be raised more than once for a window, so this flag makes RibbonWindow_Loaded run
    /// its startup sequence only once.
    /// </summary>
    bool WasExecuted;
    LoginTable _logins;
    bool doTestOne;
    bool doTestTwo;
    Con_DeviceList condev;
    Con_LabelList conlabels;
    Con_LogList conlog;
    Con_EventList conEv;
    InstanceCommandResolver _CommandResolver;
    FrameworkElement[] LastClosed;
    /// <summary>
    /// The projects list control. It is the only tab left open while no project is open, and it
    /// cannot be closed in that state.
    /// </summary>
    Con_ProjectList conprj;
    TopologyCore _topologyCore;
    /// <summary>
    /// While this stays true, x_dock_Loaded never shows the initial notes dialog. Setting it to
    /// false shows the dialog unless _noUserInteraction is set.
    /// </summary>
    bool _hideBetaVersion = true;
    string StatusLine = "";
    ToolsList _toolList = new ToolsList();
    List<Cfg_DeviceIxneren> readStatus_list = new List<Cfg_DeviceIxneren>();
    IList<OnlineDiagnostic> _topologyOnline = new List<OnlineDiagnostic>();

    public Form_Main()
    {
        // Set before InitializeComponent, so the skin settings are in place before any control of
        // this window is built.
        SfSkinManager.ApplyStylesOnApplication = true;
        App_Global.Init();
        App_Global.Title.IsBeta = false;
        App_Global.Title.BetaString = _betaString;

        InitializeComponent();
        // Runs the assembly check once now and again every time App.OnFoundError is raised.
        CheckIfAsmInvalid();
        App.OnFoundError += CheckIfAsmInvalid;
        x_VM.PropertyChanged += x_VM_PropertyChanged;
        x_dock.Loaded += x_dock_Loaded;
        ((DocumentContainer)x_dock.DocContainer).ActiveDocumentChanged += x_dock_ActiveDocumentChanged;


        InitProjects();
        InitProject();
        // Must be built before the window loads, because x_dock_Loaded and the IsProjectOpen
        // handler call into it.
        TabControlManager = new TabControlDockingManager(x_dock);
        HookChangeActiveTabEvent();
        x_dock.GotFocus         += x_dock_GotFocus;
        x_dock.ActiveWindowChanged += x_dock_ActiveWindowChanged;

        // Registered on the window itself, so routed commands raised by any child element bubble
        // up to these two handlers.
        CommandManager.AddCanExecuteHandler(this, cmd_CanExe);
        CommandManager.AddExecutedHandler(this, cmd_Exe);
    }

    #region Executed - CloseProject, SaveProject, Config*

    void cmd_CanExe(object sender, CanExecuteRoutedEventArgs e)
    {
        // Worked cases: VPN off gives true; VPN on and master gives true; VPN on and not master
        // gives false, which disables all commands gated on this value.
        var privateCmdAllow = !x_VM.IsVpnEnabled || x_VM.IsVpnMaster;

        if (e.Command == Commands.CloseProject)
        {
            e.CanExecute = privateCmdAllow;
        }
        else if (e.Command == Commands.SaveProject)
        {
            e.CanExecute = privateCmdAllow;
        }
        else if (e.Command == Commands.ConfigProject)
        {
            e.CanExecute = privateCmdAllow;
        }
        else if (e.Command == Shortcuts.CloseTabDocument)
        {
            // The tab-close, load-config and save-config checks run without the VPN gate.
            CanCloseActiveTabControl(sender, e);
        }
        else if (e.Command == Commands.LoadConfig)
        {
            LoadConfig_CanExecute(sender, e);
        }
        else if (e.Command == Commands.SaveConfig)
        {
            SaveConfig_CanExecute(sender, e);
        }
        else if (e.Command == Commands.SaveAsConfig)
        {
            // When the gate fails, CanExecute is not assigned and keeps its default of false, so
            // the command stays disabled.
            if (privateCmdAllow)
            {
                SaveAsConfig_CanExecute(sender, e);
            }
        }
        else if (e.Command == Commands.ReadConfigPage)
        {
            if (privateCmdAllow)
            {
                ConfigPage_CanExecute(sender, e);
            }
        }
        else if (e.Command == Commands.WriteConfigPage)
        {
            if (privateCmdAllow)
            {
                WriteConfigPage_CanExecute(sender, e);
            }
        }
        else if (e.Command == Commands.NetInterfaces)
        {
            e.CanExecute = privateCmdAllow;
        }
        else if (e.Command == Commands.SearchLan)
        {
            e.CanExecute = privateCmdAllow;
        }
        else if (e.Command == Commands.SearchMios)
        {
            e.CanExecute = privateCmdAllow;
        }
        else if (e.Command == Commands.ShowTopology)
        {
            e.CanExecute = privateCmdAllow;
        }
        else if (e.Command == Commands.CertificateUpdate)
        {
            if (privateCmdAllow)
            {
                CanExe_CertificateUpdate(sender, e);
            }
        }
        else if (e.Command == Commands.DevConfigOpen)
        {
            if (privateCmdAllow)
            {
                CanExe_DevConfigOpen(sender, e);
            }
        }
        else if (e.Command == Commands.DevDownload)
        {
            if (privateCmdAllow)
            {
                CanExe_DevDownload(sender, e);
            }
        }
        else if (e.Command == Commands.DevUpload)
        {
            if (privateCmdAllow)
            {
                CanExe_DevUpload(sender, e);
            }
        }
        else if (e.Command == Commands.PrjSave)
        {
            e.CanExecute = privateCmdAllow;
        }
        else if (e.Command == Commands.ShowMenu)
        {
            // The menu stays available in every VPN state.
            e.CanExecute = true;
        }
        else if (e.Command == Commands.ShowSyslog)
        {
            if (privateCmdAllow)
            {
                CanExe_SysLogOpen(sender, e);
            }
        }
        else if (e.Command == Commands.ShowStatus)
        {
            e.CanExecute = privateCmdAllow;
        }
        else if (e.Command == Commands.ShowLastStatus)
        {
            e.CanExecute = privateCmdAllow;
        }
        else if (e.Command == Commands.ShowPassword)
        {
            e.CanExecute = privateCmdAllow;
        }
        else if (e.Command == Commands.NewObject)
        {
            e.CanExecute = privateCmdAllow;
        }
        else if (e.Command == Commands.DeleteObject)
        {
            if (privateCmdAllow)
            {
                // With a null target the Delete query is routed from the element that has keyboard
                // focus, so DeleteObject is enabled only where that element handles Delete.
                e.CanExecute = ApplicationCommands.Delete.CanExecute(sender, null);
            }
        }
        else if (e.Command == Commands.RenameObject)
        {
            if (privateCmdAllow)
            {
                CanExe_RenameObject(sender, e);
            }
        }
        else if (e.Command == Commands.DoUpgrade)
        {
            if (privateCmdAllow)
            {
                CanExe_DoUpgrade(sender, e);
            }
        }
        else if (e.Command == Commands.DoNewUpgrade)
        {
            if (privateCmdAllow)
            {
                CanExe_DoNewUpgrade(sender, e);
            }
        }
        else if (e.Command == Commands.UsbConfig)
        {
            if (privateCmdAllow)
            {
                // USB config and quick config share the same admin-access check.
                CanExe_HasAdminAccess(sender, e);
            }
        }
        else if (e.Command == Commands.QuickConfig)
        {
            if (privateCmdAllow)
            {
                CanExe_HasAdminAccess(sender, e);
            }
        }
        else if (e.Command == Commands.CloseCurrent)
        {
            e.CanExecute = privateCmdAllow;
        }
        else if (e.Command == Commands.LogoutCommand)
        {
            if (privateCmdAllow)
            {
                CanLogout(sender, e);
            }
        }
        else if (e.Command == Commands.SearchLan_Search)
        {
        }
        else if (e.Command == Commands.SyncBootRunningConfig)
        {
            // Boot/running config sync is checked without the VPN gate.
            CanExe_SyncRunningBootConfig(sender, e);
        }
    }

    /// <summary>
    /// Mirrors cmd_CanExe; a command with no branch here does nothing when executed.
    /// </summary>
    void cmd_Exe(object sender, ExecutedRoutedEventArgs e)
    {
        if (e.Command == Commands.CloseProject)
        {
            CloseProjectMenuButton_Click(sender, e);
        }
        else if (e.Command == Commands.SaveProject)
        {
            doTestOne = true;
            SaveProjectMenuButton_Click(sender, e);
        }
        else if (e.Command == Commands.ConfigProject)
        {
            ConfigProjectMenuButton_Click(sender, e);
        }
        else if (e.Command == Shortcuts.CloseTabDocument)
        {
            CloseActiveTabControl(sender, e);
        }
        else if (e.Command == Commands.LoadConfig)
        {
            LoadConfig_Execute(sender, e);
        }
        else if (e.Command == Commands.SaveConfig)
        {
            SaveConfig_Execute(sender, e);
        }
        else if (e.Command == Commands.SaveAsConfig)
        {
            SaveAsConfig_Execute(sender, e);
        }
        else if (e.Command == Commands.ReadConfigPage)
        {
            ReadConfigPage_Execute(sender, e);
        }
        else if (e.Command == Commands.WriteConfigPage)
        {
            WriteConfigPage_Execute(sender, e);
        }
        else if (e.Command == Commands.NetInterfaces)
        {
            doTestTwo = true;
            x_NetInterfaces(sender, e);
        }
        else if (e.Command == Commands.SearchLan)
        {
            cmd_Search_Lan();
        }
        else if (e.Command == Commands.SearchMios)
        {
            Exe_SearchMios(sender, e);
        }
        else if (e.Command == Commands.ShowTopology)
        {
            Exe_TopologyShow(sender, e);
        }
        else if (e.Command == Commands.CertificateUpdate)
        {
            Exe_CertificateUpdate(sender, e);
        }
        else if (e.Command == Commands.DevConfigOpen)
        {
            Exe_DevConfigOpen(sender, e);
        }
        else if (e.Command == Commands.DevDownload)
        {
            Exe_DevDownload(sender, e);
        }
        else if (e.Command == Commands.DevUpload)
        {
            Exe_DevUpload(sender, e);
        }
        else if (e.Command == Commands.PrjSave)
        {
            Exe_PrjSave(sender, e);
        }
        else if (e.Command == Commands.ShowMenu)
        {
            Exe_ShowMenu(sender, e);
        }
        else if (e.Command == Commands.ShowSyslog)
        {
            Exe_ShowSyslog(sender, e);
        }
        else if (e.Command == Commands.ShowStatus)
        {
            // Equality with Shift means only Shift alone switches to the last status. Shift
            // together with another modifier opens the normal status.
            if (Keyboard.Modifiers == ModifierKeys.Shift)
            {
                Exe_ShowLastStatus(sender, e);
            }
            else
            {
                Exe_ShowStatus(sender, e);
            }
        }
        else if (e.Command == Commands.ShowLastStatus)
        {
            Exe_ShowLastStatus(sender, e);
        }
        else if (e.Command == Commands.ShowPassword)
        {
            Exe_ShowPassword(sender, e);
        }
        else if (e.Command == Commands.NewObject)
        {
            Exe_NewObject(sender, e);
        }
        else if (e.Command == Commands.DeleteObject)
        {
            // Re-raises the standard Delete command, routed from the focused element, so the
            // focused control handles the deletion.
            ApplicationCommands.Delete.Execute(sender, null);
        }
        else if (e.Command == Commands.RenameObject)
        {
            Exe_RenameObject(sender, e);
        }
        else if (e.Command == Commands.DoUpgrade)
        {
            Exe_DoUpgrade(sender, e);
        }
        else if (e.Command == Commands.DoNewUpgrade)
        {
            Exe_DoNewUpgrade(sender, e);
        }
        else if (e.Command == Commands.UsbConfig)
        {
            Exe_UsbConfig(sender, e);
        }
        else if (e.Command == Commands.QuickConfig)
        {
            Exe_QuickConfig(sender, e);
        }
        else if (e.Command == Commands.CloseCurrent)
        {
            Exe_CloseCurrent(sender, e);
        }
        else if (e.Command == Commands.LogoutCommand)
        {
            DoLogout(sender, e);
        }
        else if (e.Command == Commands.SyncBootRunningConfig)
        {
            Exe_SyncRunningBootConfig(sender, e);
        }
    }

    #endregion

    #region x_dock_....

    /// <summary>
    /// Moves keyboard focus into a newly activated docking window when its content implements
    /// I_FocusMe.
    /// </summary>
    private void x_dock_ActiveWindowChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (e.NewValue is I_FocusMe focusMe)
        {
            focusMe.FocusMe();
        }
    }

    /// <summary>
    /// Acts only when a document tab header inside a DocumentContainer receives focus from the
    /// DockingManager. The type checks use exact equality, so subclasses of DockingManager or
    /// TabItemExt are ignored.
    /// </summary>
    private void x_dock_GotFocus(object sender, RoutedEventArgs e)
    {
        if (sender == null)
        {
            return;
        }

        if (!sender.GetType().Equals(typeof(DockingManager)))
        {
            return;
        }

        if (e.OriginalSource == null)
        {
            return;
        }

        if (!e.OriginalSource.GetType().Equals(typeof(TabItemExt)))
        {
            return;
        }

        if (e.Source is not DocumentContainer)
        {
            return;
        }

        var item = (TabItemExt)e.OriginalSource;
        // Marks the event handled and stops the header from taking focus again, so focus ends up
        // in the document rather than on its tab.
        e.Handled = true;
        item.IsTabStop = false;
        item.Focusable = false;

        // Passes focus on to the active document when that document implements I_FocusMe.
        var content = ((DocumentContainer)e.Source).ActiveDocument;
        if (content is I_FocusMe focusMe)
        {
            focusMe.FocusMe();
        }
    }

    #endregion

    /// <summary>
    /// Debug shortcuts. Keyboard.IsKeyDown reads the current key state rather than e.Key, and
    /// HasFlag lets extra modifiers such as Alt still match Ctrl+Shift.
    /// </summary>
    private void MainWindow_KeyDown(object sender, KeyEventArgs e)
    {
        if (Keyboard.IsKeyDown(Key.P) && Keyboard.Modifiers.HasFlag(ModifierKeys.Control) && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
        {
            App_Global.ThreadMonitorCustom.Run();
        }

        // Ctrl+Shift+L starts the CPU, thread and memory monitors together.
        if (Keyboard.IsKeyDown(Key.L) && Keyboard.Modifiers.HasFlag(ModifierKeys.Control) && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
        {
            App_Global.CpuMonitor.Start();
            App_Global.ThreadMonitor.Start();
            App_Global.MemoryMonitor.Start();
        }

        if (Keyboard.IsKeyDown(Key.I) && Keyboard.Modifiers.HasFlag(ModifierKeys.Control) && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
        {
            try {
                if (Application.Current.MainWindow != null)
                    Clipboard.SetText(Application.Current.MainWindow.Title ?? "");
            }
            catch (Exception) { }
        }
    }

    private void RibbonWindow_Loaded(object sender, RoutedEventArgs e)
    {
        // Returns at once on every Loaded after the first, guarded by WasExecuted.
        if (WasExecuted) return;
        KeyDown += MainWindow_KeyDown;

        WasExecuted = true;
        // Command-line credentials are stored in App_Global before DoLogin runs, so the login step
        // can use them.
        ResolvingStartArgs();
        // The splash screen closes over half a second before the login step starts.
        App.SplashScreen?.Close(TimeSpan.FromSeconds(0.5));
        DoLogin();
        x_VM.SelectedTab = x_Projects;
        // Returns counts of projects that failed to load and of projects that were restored.
        App_Global.Projects.LoadUserProjects(out var errors, out var restored);

        if (errors > 0)
        {
            MessageBox.Show(this, string.Format(TM_Text.CouldNotLoad_F1, errors), TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        if (restored > 0)
        {
            // Picks the singular or plural message by the restored count, for example 1 uses the
            // singular text and 3 the plural one.
            if (restored == 1)
            {
                MessageBox.Show(this, string.Format(TM_Text.ProjectWasRestored_F1, restored), TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(this, string.Format(TM_Text.ProjectsWereRestored_F1, restored), TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Information);
            }

            // All stops at the first false, so the lambda returns true to visit every restored
            // project. Each project's Restored flag is cleared and saved, so the same projects are
            // not reported again on the next start.
            App_Global.Projects._MyList.Where(x => x.Restored).All(x =>
                                                                   {
                                                                       x.Restored = false;
                                                                       x.Save();
                                                                       return true;
                                                                   });
        }

        // Both update checks run silently at startup, so the user is asked nothing.
        CheckSwUpdate(true);
        CheckCertificateUpdate(true);
    }

    /// <summary>
    /// Reads the optional username and password arguments into App_Global. An argument given with
    /// no value brings up a warning. Cancel shuts the application down, while OK goes on without
    /// that value. When several values are given, only the first is used.
    /// </summary>
    void ResolvingStartArgs()
    {
        if (ApplicationArgs.Instance.IsArgSet("username"))
        {
            var arg = ApplicationArgs.Instance.GetArg("username");

            if (arg.GetValues().Count == 0)
            {
                if (MessageBox.Show(this, string.Format(TM_Text.ArgHasNotValue_F1, arg.AliasMatchedWith), TM_Text.Label_ActionWarning, MessageBoxButton.OKCancel, MessageBoxImage.Warning, MessageBoxResult.OK) ==
                    MessageBoxResult.Cancel) Application.Current.Shutdown();
            }
            else
            {
                App_Global.AppArgUsername = arg.GetValues().FirstOrDefault();
            }
        }

        if (ApplicationArgs.Instance.IsArgSet("password"))
        {
            var arg = ApplicationArgs.Instance.GetArg("password");

            if (arg.GetValues().Count == 0)
            {
                if (MessageBox.Show(this, string.Format(TM_Text.ArgHasNotValue_F1, arg.AliasMatchedWith), TM_Text.Label_ActionWarning, MessageBoxButton.OKCancel, MessageBoxImage.Warning, MessageBoxResult.OK) ==
                    MessageBoxResult.Cancel) Application.Current.Shutdown();
            }
            else
            {
                App_Global.AppArgPassword = arg.GetValues().FirstOrDefault();
            }
        }
    }


    /// <summary>
    /// Closing first tries to close the current project. If a project is still open afterwards, the
    /// window close is cancelled.
    /// </summary>
    private void RibbonWindow_Closing(object sender, CancelEventArgs e)
    {
        if (App_Global.CurrentProject != null)
        {
            CloseProjectMenuButton_Click(sender, new RoutedEventArgs());
        }

        // IsProjectOpen can still be true when closing the project did not finish, and the window
        // then stays open.
        if (x_VM.IsProjectOpen)
        {
            e.Cancel = true;
            return;
        }
    }

    private void ui_Language_Click(object sender, RoutedEventArgs e)
    {
        // The dialog opens with the language currently saved in the settings selected.
        var Form_Language = new Form_Language { Owner = this };
        Form_Language.x_VM.SelectedLanguage = Properties.Settings.Default.AppConfig.Language;
        Form_Language.ShowDialog();

        // IsClosed false means the dialog was dismissed without a confirmed choice, and the
        // setting is left unchanged.
        if (!Form_Language.x_VM.IsClosed)
        {
            return;
        }

        Properties.Settings.Default.AppConfig.Language = Form_Language.x_VM.SelectedLanguage;
        Properties.Settings.Default.Save();
        // A new language takes effect through a restart: the settings are saved, a new process of
        // the same assembly is started, and this instance shuts down.
        Process.Start(Application.ResourceAssembly.Location, Environment.CommandLine);
        Application.Current.Shutdown();
    }

    #region VisualSettings

    private void x_dock_Loaded(object sender, RoutedEventArgs e)
    {
        // Starts the dock in the no-project state that x_VM_PropertyChanged handles.
        // Start-argument commands run afterwards.
        x_VM.IsProjectOpen = false;
        StartAppArgumentsCommands();

        if (_hideBetaVersion == false && !_noUserInteraction)
        {
            Window window = new Form_Text(string.Format(TM_Text.AppInitialNotes_F1, _betaString));
            window.Owner = this;
            window.ShowDialog();
        }

        // Both actions are queued at Input priority and run in order. The first raises and
        // activates the window, and the second clears Topmost, so the window comes to the front
        // once without staying above other windows. Errors, such as a null MainWindow, are
        // ignored.
        Dispatcher.BeginInvoke(() =>
                               {
                                   try
                                   {
                                       Application.Current.MainWindow.Topmost = true;
                                       Application.Current.MainWindow.Activate();
                                   }
                                   catch
                                   {
                                   }
                               }
                              , System.Windows.Threading.DispatcherPriority.Input);

        Dispatcher.BeginInvoke(() =>
                               {
                                   try
                                   {
                                       Application.Current.MainWindow.Topmost = false;
                                   }
                                   catch
                                   {
                                   }
                               }
                              , System.Windows.Threading.DispatcherPriority.Input);
    }

    /// <summary>
    /// Swaps the dock contents when IsProjectOpen changes. Other property changes are ignored.
    /// </summary>
    private void x_VM_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(x_VM.IsProjectOpen))
        {
            if (x_dock == null)
            {
                return;
            }

            // No project open: all tabs close, the projects tab is reopened and locked against
            // closing, and any process screen is closed.
            if (!x_VM.IsProjectOpen)
            {
                TabControlManager.CloseAllControls();
                TabControlManager.OpenControl(conprj, null, TabControls.ProjectsTab, TM_Text.Projects);
                DockingManager.SetCanClose(conprj, false);
                Form_ProcessScreen.CustomWindowClose();
                return;
            }

            // Closing must be allowed again before the locked projects tab can be removed for the
            // opened project.
            DockingManager.SetCanClose(conprj, true);
            TabControlManager.CloseControl(conprj, false, false);
        }
    }

    private void x_dock_CloseButtonClick(object sender, CloseButtonEventArgs e)
    {
        try
        {
            // The close button click is cancelled when CloseControls returns false for the clicked
            // item.
            e.Cancel = !TabControlManager.CloseControls(new[] { (FrameworkElement)e.TargetItem });
        }
        catch (Exception)
        {
            // On an exception the debugger breaks if one is attached, and the dock is left free to
            // close the tab.
            if (Debugger.IsAttached)
                Debugger.Break();
            e.Cancel = false;
        }
    }

    #endregion

    private void SettingsMenuButton_Click(object sender, RoutedEventArgs e)
    {
        Window window = new SettingsWindow();
        window.Owner = this;
        // Settings opens without a modal dialog, unlike the other windows here, so the main window
        // stays usable while it is open.
        window.Show();
    }

    private void ExitButton_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }

    void Exe_UsbConfig(object sender, ExecutedRoutedEventArgs e)
    {
        FM_Usb();
    }

    private void btnFeedback_Click(object sender, RoutedEventArgs e)
    {
        var feedback = new Form_Feedback { Owner = this };
        feedback.ShowDialog();
    }

    private void btnFirmwareList_Click(object sender, RoutedEventArgs e)
    {
        Window win = new Form_FirmwareList();
        win.Owner = this;
        win.ShowDialog();
    }

    private void ui_Test_Click(object sender, RoutedEventArgs e)
    {
        Window win = new Form_Test();
        win.Owner = this;
        win.ShowDialog();
    }

    /// <summary>
    /// A manual check, so CheckSwUpdate runs in non-silent mode.
    /// </summary>
    void btnSwUpgrade(object sender, RoutedEventArgs e)
    {
        CheckSwUpdate(false);
    }

    /// <summary>
    /// Checks for a newer certificate. In silent mode the download runs in the background and its
    /// result is ignored. In manual mode the user confirms first, the UI thread waits for the
    /// result, and the outcome is reported.
    /// </summary>
    void CheckCertificateUpdate(bool silent)
    {
        if (!silent)
        {
            var result = MessageBox.Show(
                this,
                TM_Text.UpdateCertificateQuestion,
                TM_Text.Simuland,
                MessageBoxButton.YesNoCancel,
                MessageBoxImage.Question);

            // Only Yes goes on; No and Cancel both end the check.
            if (result == MessageBoxResult.No || result == MessageBoxResult.Cancel)
                return;
        }

        // LongRunning asks the scheduler for a dedicated thread, so the download does not take up
        // a thread-pool worker.
        var updateResultTask = System.Threading.Tasks.Task.Factory.StartNew(
            () => DownloadAndCheckCertificate(silent),
            System.Threading.Tasks.TaskCreationOptions.LongRunning);

        if (!silent)
        {
            // When doing this manually, we wait for the result
            updateResultTask.Wait();

            // Success, already-latest and error each show a message. Any other result shows
            // nothing.
            switch (updateResultTask.Result)
            {
                case UpdateResult.Success:
                    MessageBox.Show(this,
                        TM_Text.CertificateUpdateSuccess,
                        TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Information);
                    break;

                case UpdateResult.AlreadyHaveLatest:
                    MessageBox.Show(this,
                        TM_Text.CertificateAlreadyLatest,
                        TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Information);
                    break;

                case UpdateResult.Error:
                    MessageBox.Show(this,
                        TM_Text.CertificateUpdateError,
                        TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Error);
                    break;

                default:
                    break;
            }
        }
    }
}
