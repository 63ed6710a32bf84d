/*
 * Holds process-wide state in static members: the loaded configuration, the project list, the
 * current project and login, and command-line argument values. Their setters raise one shared
 * GlobalPropertyChanged event, and a handler on that event keeps the title's user and project
 * names current. The static constructor reads Application.Current, so the type must first be
 * touched while the WPF application exists. Init must run before Config, NetConfig or Projects are
 * used. Fatal exceptions go through HandleFatal, which logs them, writes a crash report, shows a
 * feedback dialog and then ends the process.
 */
using DeviceGenerator;
using IXNEREN.Projects;
using IXNEREN.Share;
using Serilog;
using ShareIxneren.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using IXNEREN.Feedback;
using IXNEREN.Simuland4.Forms;
using IXNEREN.Simuland4.Utils;
using IXNEREN.Translates;

namespace IXNEREN.Simuland4
{
    public static class App_Global
    {
    public const string APPDATA_DIR_NAME = "Simuland.v4";
    private const string CRASHREPORT_FILE_NAME = "simuland-crashreport.txt";
    /// <summary>
    /// Built once from the user's application data folder, the app folder name and the report file
    /// name; each fatal exception overwrites this one file.
    /// </summary>
    public static readonly string CRASHREPORT_FILE_PATH =
        Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            APPDATA_DIR_NAME,
            CRASHREPORT_FILE_NAME);

    /// <summary>
    /// Labels passed to the log, the crash dialog and FailFast so they show which hook caught the
    /// exception.
    /// </summary>
    private const string EXC_SOURCE_DISPATCHER = "Application.DispatcherUnhandledException";
    private const string EXC_SOURCE_DOMAIN = "AppDomain.UnhandledException";
    private const string EXC_SOURCE_TASK = "TaskScheduler.UnobservedTaskException";
    /// <summary>
    /// Limit on how long a non-UI thread waits for the fatal dialog to appear before it lets the
    /// process end.
    /// </summary>
    private const int DIALOG_START_TIMEOUT_SECONDS = 10;

    /// <summary>
    /// Starts at 0 and becomes 1 on the first fatal exception; HandleFatal switches it with
    /// Interlocked, so only one caller proceeds even when several threads fail at once.
    /// </summary>
    private static int _fatalHandlingStarted = 0;

    public static CPU_UsageMonitor CpuMonitor = null;
    public static ProcessTotalMemoryMonitor MemoryMonitor = null;
    public static UserProcessThreadsMonitor ThreadMonitor = null;
    public static ThreadMonitorCustom ThreadMonitorCustom = null;

    /// <summary>
    /// Slot 0 holds the CPU text, slot 1 the memory text and slot 2 the thread text. The title
    /// joins all three, and string.Join treats a slot that was never set as empty.
    /// </summary>
    private static readonly string[] _monitorStatusStrings = new string[3];

    private static readonly string CPU_MONITOR_TEXT = "|| CPU: MAIN THREAD <{0}%> - AVG ALL THREADS <{1}%> ||";
    private static readonly string MEM_MONITOR_TEXT = " MEMORY: MANAGED <{0} MB> - PRIVATE <{1} MB> - SHARED <{2} MB> ||";
    private static readonly string THREAD_MONITOR_TEXT = " THREADS: <{0}> ||";

    /// <summary>
    /// Runs on first access to any member. The exception hooks are registered before the monitors
    /// are created, and the custom thread monitor is given the UI dispatcher's thread.
    /// </summary>
    static App_Global()
    {
        GlobalPropertyChanged += App_Global_GlobalPropertyChanged;
        Application.Current.DispatcherUnhandledException += App_Global_DispatcherUnhandledAppExc;
        AppDomain.CurrentDomain.UnhandledException += App_Global_DomainUnhandledAppExc;
        TaskScheduler.UnobservedTaskException += App_Global_TaskScheduler_UnobservedTaskExc;

        CpuMonitor = new CPU_UsageMonitor();
        MemoryMonitor = new ProcessTotalMemoryMonitor();
        ThreadMonitor = new UserProcessThreadsMonitor();
        ThreadMonitorCustom = new ThreadMonitorCustom(Application.Current.Dispatcher.Thread, 500, 100, 4);
    }

    /// <summary>
    /// Each call fills at most one slot, checked in order: CPU when both CPU values are given, else
    /// memory when all three memory values are given, else thread count. Example: managedMemUsage
    /// 52428800 gives 52428800/1024/1024 = 50, shown as "MANAGED &lt;50 MB&gt;". The division is
    /// integer, so 1.9 MB shows as 1.
    /// </summary>
    public static void UpdateTitleMonitorStats(double? mainThreadUsage = null, double? cpuAvgUsage = null, long? managedMemUsage = null, long? privateMemUsage = null, long? sharedMemUsage = null, int? threadCount = null)
    {
        if (mainThreadUsage.HasValue && cpuAvgUsage.HasValue)
        {
            _monitorStatusStrings[0] = string.Format(CPU_MONITOR_TEXT, Math.Round(mainThreadUsage.Value, 2), Math.Round(cpuAvgUsage.Value, 2));
        }
        else if (managedMemUsage.HasValue && privateMemUsage.HasValue && sharedMemUsage.HasValue)
        {
            _monitorStatusStrings[1] = string.Format(MEM_MONITOR_TEXT, managedMemUsage / (1024) / (1024), privateMemUsage / (1024) / (1024), sharedMemUsage / (1024) / (1024));
        }
        else if (threadCount.HasValue)
        {
            _monitorStatusStrings[2] = string.Format(THREAD_MONITOR_TEXT, threadCount);
        }

        // Invoke blocks the calling monitor thread until the title is written, and Send priority
        // puts it ahead of other queued work. The null checks inside let the lambda exit quietly
        // once there is no application or no main window.
        Application.Current.Dispatcher.Invoke(() =>
        {
            if (Application.Current == null) return;
            if (Application.Current.MainWindow == null) return;
            Application.Current.MainWindow.Title = string.Join("", _monitorStatusStrings);
        }, DispatcherPriority.Send);
    }

    /// <summary>
    /// Puts back the normal title text in place of the monitor statistics, using the same blocking
    /// dispatch as UpdateTitleMonitorStats.
    /// </summary>
    public static void ResetTitleMonitorStats()
    {
        Application.Current.Dispatcher.Invoke(() =>
        {
            if (Application.Current == null) return;
            if (Application.Current.MainWindow == null) return;
            Application.Current.MainWindow.Title = Title.Title;
        }, DispatcherPriority.Send);
    }

    private static bool _ProjectAlreadyOpen = false;

    public static Apps.App_Config Config { get; set; } = null;
    public static Apps.Net_Config NetConfig { get; set; } = null;
    public static Cfg_ProjectList Projects { get; set; } = null;
    private static Cfg_Project _CurrentProject = null;

    /// <summary>
    /// The event is raised on every assignment, even when the value is unchanged, and the handler
    /// then rewrites Title.ProjectName.
    /// </summary>
    public static Cfg_Project CurrentProject
    {
        get { return _CurrentProject; }
        set
        {
            _CurrentProject = value;
            App_Project.CurrentProject = value; // for requests that come from device classes
            GlobalPropertyChanged(typeof(App_Global), new PropertyChangedEventArgs(nameof(CurrentProject)));
        }
    }

    public static bool ProjectAlreadyOpen { get { return _ProjectAlreadyOpen; } set { _ProjectAlreadyOpen = value; } }

    /// <summary>
    /// Starts with an empty handler, so it is never null and the setters can raise it without a
    /// null check.
    /// </summary>
    public static event PropertyChangedEventHandler GlobalPropertyChanged = (a, b) => { };

    private static Login _currentLogin = null;
    private static string _appArgUsername = string.Empty;
    private static string _appArgPassword = null;
    private static string _appArgProject = null;

    public static Login CurrentLogin
    {
        get { return _currentLogin; }
        set
        {
            _currentLogin = value;
            GlobalPropertyChanged(typeof(App_Global), new PropertyChangedEventArgs(nameof(CurrentLogin)));
        }
    }

    /// <summary>
    /// The AppArg setters raise the shared event, but the handler in this class only reacts to
    /// CurrentProject and CurrentLogin.
    /// </summary>
    public static string AppArgUsername
    {
        get { return _appArgUsername; }
        set
        {
            _appArgUsername = value;
            GlobalPropertyChanged(typeof(App_Global), new PropertyChangedEventArgs(nameof(AppArgUsername)));
        }
    }

    public static string AppArgPassword
    {
        get { return _appArgPassword; }
        set
        {
            _appArgPassword = value;
            GlobalPropertyChanged(typeof(App_Global), new PropertyChangedEventArgs(nameof(AppArgPassword)));
        }
    }

    public static string AppArgProject
    {
        get { return _appArgProject; }
        set
        {
            _appArgProject = value;
            GlobalPropertyChanged(typeof(App_Global), new PropertyChangedEventArgs(nameof(AppArgProject)));
        }
    }

    /// <summary>
    /// Either change refreshes both title fields. When CurrentLogin is null, the exception is
    /// swallowed and the previous username stays in the title.
    /// </summary>
    private static void App_Global_GlobalPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(CurrentProject) || e.PropertyName == nameof(CurrentLogin))
        {
            try { Title.Username = CurrentLogin.Username; }
            catch { }

            try
            {
                if (CurrentProject != null)
                {
                    Title.ProjectName = CurrentProject.ProjName;
                }
                else
                {
                    Title.ProjectName = string.Empty;
                }
            }
            catch { }
        }
    }

    private static ApplicationTitle _title = new ApplicationTitle();
    internal static ApplicationTitle Title
    {
        get { return _title; }
    }

    private static bool _wasInit = false;
    public static Cfg_ProjectSmall SelectedProjectSmall { get; set; }

    /// <summary>
    /// _wasInit is set before any loading, so a second call returns even if the first one threw
    /// partway through. Missing AppConfig or NetConfig settings are created and saved at once, and
    /// only AppConfig receives FirstInit.
    /// </summary>
    public static void Init()
    {
        if (_wasInit) return; // prevents multiple loads on exceptions
        _wasInit = true;

        if (IXNEREN.Simuland4.Properties.Settings.Default.AppConfig == null)
        {
            IXNEREN.Simuland4.Properties.Settings.Default.AppConfig = new Apps.App_Config();
            IXNEREN.Simuland4.Properties.Settings.Default.AppConfig.FirstInit();
            IXNEREN.Simuland4.Properties.Settings.Default.Save();
        }
        Config = IXNEREN.Simuland4.Properties.Settings.Default.AppConfig;
        Config.LanguageUpdate(); // loads language from Dictionary base on Language settings

        if (IXNEREN.Simuland4.Properties.Settings.Default.NetConfig == null)
        {
            IXNEREN.Simuland4.Properties.Settings.Default.NetConfig = new Apps.Net_Config();
            IXNEREN.Simuland4.Properties.Settings.Default.Save();
        }
        NetConfig = IXNEREN.Simuland4.Properties.Settings.Default.NetConfig;

        // Projects takes its root folder from Config now, and Config_PropertyChanged keeps it in
        // step afterwards.
        Projects = new Cfg_ProjectList();
        Projects.RootDir = Config.RootDir;

        // when property changed
        Config.PropertyChanged += Config_PropertyChanged;

        // Registers a translatable display string for each ProductIxneren enum value.
        foreach (Enum item in typeof(DeviceGenerator.ProductIxneren).GetEnumValues())
        {
            string name = item.GetStringNameFromValue<DeviceGenerator.ProductIxneren>();

            Translate.AddEnumStrings(item, name);
        }
    }
    /// <summary>
    /// Matches the property name by the literal "RootDir", so the string must equal the property
    /// name Config raises.
    /// </summary>
    private static void Config_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName.Equals("RootDir"))
        {
            Projects.RootDir = Config.RootDir;
        }
    }

    /// <summary>
    /// Reads CurrentProject once at call time, so a queued log still goes to that project even if
    /// the project changes first. With no project, the log is dropped.
    /// </summary>
    public static void AddLog(Log_Base_V01 log)
    {
        Cfg_Project prj = CurrentProject;
        if (prj == null) return;

        // try to add log on the logs list from UI thread regardless "BeginInvoke" thread
        Application.Current.Dispatcher.BeginInvoke(new Action(() => { prj.Logs.Add(log); }));
    }

    /// <summary>
    /// Copies the NetConfig object back into the settings and saves all settings to storage.
    /// </summary>
    internal static void NetConfigSave()
    {
        IXNEREN.Simuland4.Properties.Settings.Default.NetConfig = NetConfig;
        IXNEREN.Simuland4.Properties.Settings.Default.Save();
    }

    /// <summary>
    /// Removed as soon as fatal handling starts, so exceptions thrown while writing the report or
    /// showing the dialog do not re-enter the handlers.
    /// </summary>
    private static void UnhookGlobalExceptionHandlers()
    {
        Application.Current.DispatcherUnhandledException -= App_Global_DispatcherUnhandledAppExc;
        AppDomain.CurrentDomain.UnhandledException -= App_Global_DomainUnhandledAppExc;
        TaskScheduler.UnobservedTaskException -= App_Global_TaskScheduler_UnobservedTaskExc;
    }

    private static void App_Global_DispatcherUnhandledAppExc(object sender, DispatcherUnhandledExceptionEventArgs e)
    {
        HandleFatal(e.Exception, EXC_SOURCE_DISPATCHER);
    }

    /// <summary>
    /// If ExceptionObject is not an Exception, null is passed on to HandleFatal.
    /// </summary>
    private static void App_Global_DomainUnhandledAppExc(object sender, UnhandledExceptionEventArgs e)
    {
        HandleFatal(e.ExceptionObject as Exception, EXC_SOURCE_DOMAIN);
    }

    private static void App_Global_TaskScheduler_UnobservedTaskExc(object sender, UnobservedTaskExceptionEventArgs e)
    {
        // Logs and observes, but does NOT run the fatal dialog.
        try { Log.Logger?.Error(e.Exception, "Unobserved task exception [{Source}]", EXC_SOURCE_TASK); } catch { }
        // Marks the task exception as observed after logging it, so this source never reaches
        // HandleFatal.
        try { e.SetObserved(); } catch { }
    }

    /// <summary>
    /// Steps run in order: claim, unhook, log, crash file, dialog. Each step has its own try, so a
    /// failure in one does not skip the later ones. FailFast in the finally block ends the process
    /// whatever the dialog does.
    /// </summary>
    private static void HandleFatal(Exception exc, string source)
    {
        if (Interlocked.CompareExchange(ref _fatalHandlingStarted, 1, 0) != 0)
            return;

        UnhookGlobalExceptionHandlers();

        try { Log.Logger?.Fatal(exc, "Unhandled application exception [{Source}]", source); } catch { }

        try
        {
            string dir = Path.GetDirectoryName(CRASHREPORT_FILE_PATH);
            // GetDirectoryName can return null or empty, so the directory is created only when
            // there is one.
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(CRASHREPORT_FILE_PATH, CrashRecord.FromException(exc).ToFileString());
        }
        catch { }

        try
        {
            ShowFatalDialog(exc, source);
        }
        catch { }
        finally
        {
            Environment.FailFast($"Unhandled application exception [{source}]", exc);
        }
    }

    /// <summary>
    /// Returns without a dialog when there is no dispatcher. On the UI thread, the dialog is shown
    /// directly. From any other thread, the dialog is queued to the UI thread and this thread
    /// blocks.
    /// </summary>
    private static void ShowFatalDialog(Exception exc, string source)
    {
        Dispatcher dispatcher = Application.Current?.Dispatcher;
        if (dispatcher == null)
            return;

        if (dispatcher.CheckAccess())
        {
            ShowFatalDialogCore(exc, source);
            return;
        }

        // started means the dialog loaded or failed to open, and finished means it closed or
        // failed.
        ManualResetEventSlim started = new ManualResetEventSlim(false);
        ManualResetEventSlim finished = new ManualResetEventSlim(false);

        dispatcher.BeginInvoke(new Action(() =>
        {
            try
            {
                Window dlg = new Form_Feedback(exc, source, isFatal: true)
                {
                    Owner = Application.Current?.MainWindow
                };
                dlg.Loaded += (_, __) => started.Set();
                dlg.ShowDialog();
            }
            catch { }
            finally
            {
                // Also set in finally, so the waiting thread is released if building or showing
                // the dialog throws.
                started.Set();
                finished.Set();
            }
        }));

        // Waits up to 10 seconds for the dialog to appear, which covers a blocked UI thread. Once
        // it appears, this thread waits with no limit until the user closes it. If it never
        // appears in time, the method returns and FailFast follows.
        if (started.Wait(TimeSpan.FromSeconds(DIALOG_START_TIMEOUT_SECONDS)))
            finished.Wait();
    }

    /// <summary>
    /// Same fatal dialog as the queued path, used when already on the UI thread; ShowDialog blocks
    /// until the dialog closes.
    /// </summary>
    private static void ShowFatalDialogCore(Exception exc, string source)
    {
        try
        {
            Window dlg = new Form_Feedback(exc, source, isFatal: true)
            {
                Owner = Application.Current?.MainWindow
            };
            dlg.ShowDialog();
        }
        catch { }
    }

    /// <summary>
    /// Opens the change log .chm from the HelpSrc folder next to the application assembly. Every
    /// language case chooses the same file.
    /// </summary>
    public static void ShowChangelog()
    {
        var dir = new DirectoryInfo(Path.GetDirectoryName(Application.ResourceAssembly.Location));

        // help file name depends from Language
        string helpFilename = Config.Language switch
        {
            Share.E_Language.Czech => @"HelpSrc\Change_log_SIMv4.chm",
            Share.E_Language.English => @"HelpSrc\Change_log_SIMv4.chm",
            _ => @"HelpSrc\Change_log_SIMv4.chm",
        };

        System.Diagnostics.Process.Start($@"{dir}\{helpFilename}");
    }
}
}
