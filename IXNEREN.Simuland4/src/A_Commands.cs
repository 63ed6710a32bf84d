/*
 * Declares the application's routed commands as static fields and attaches keyboard gestures to
 * some of them in static constructors. Windows then supply the handlers through CommandBindings,
 * and a command can be raised by its key or through Execute. A static constructor runs once, on
 * first use of its class, after the field initializers. So the commands exist before gestures are
 * added to them, but a gesture only becomes active once its class has been touched. Shortcuts
 * keeps a separate command that closes the current tab document.
 */
using System.Windows.Input;

namespace IXNEREN.Simuland4
{
    public static class Commands
    {
        /// <summary>
        /// Each field is a separate RoutedCommand with no name or owner type; it does nothing until
        /// some element on the route has a CommandBinding for it.
        /// </summary>
        public static RoutedCommand CloseProject = new RoutedCommand();
        public static RoutedCommand SaveProject = new RoutedCommand();
        public static RoutedCommand ConfigProject = new RoutedCommand();
        public static RoutedCommand LoadConfig = new RoutedCommand();
        public static RoutedCommand SaveConfig = new RoutedCommand();
        public static RoutedCommand SaveAsConfig = new RoutedCommand();
        public static RoutedCommand ReadConfigPage = new RoutedCommand();
        public static RoutedCommand WriteConfigPage = new RoutedCommand();
        public static RoutedCommand NetInterfaces = new RoutedCommand();
        public static RoutedCommand SearchLan = new RoutedCommand();
        public static RoutedCommand SearchMios = new RoutedCommand();
        public static RoutedCommand DevConfigOpen = new RoutedCommand();
        public static RoutedCommand ShowTopology = new RoutedCommand();
        public static RoutedCommand DevDownload = new RoutedCommand();
        public static RoutedCommand DevUpload = new RoutedCommand();
        public static RoutedCommand PrjSave = new RoutedCommand();
        public static RoutedCommand ShowHelp = new RoutedCommand();
        public static RoutedCommand RenameObject = new RoutedCommand();
        public static RoutedCommand SearchText = new RoutedCommand();
        public static RoutedCommand ShowStatus = new RoutedCommand();
        public static RoutedCommand ShowLastStatus = new RoutedCommand();
        public static RoutedCommand DoRefresh = new RoutedCommand();
        public static RoutedCommand NewObject = new RoutedCommand();
        public static RoutedCommand DeleteObject = new RoutedCommand();
        public static RoutedCommand DoUpgrade = new RoutedCommand();
        public static RoutedCommand DoNewUpgrade = new RoutedCommand();
        public static RoutedCommand ShowMenu = new RoutedCommand();
        public static RoutedCommand ShowSyslog = new RoutedCommand();
        public static RoutedCommand ShowPassword = new RoutedCommand();
        public static RoutedCommand UsbConfig = new RoutedCommand();
        public static RoutedCommand QuickConfig = new RoutedCommand();
        public static RoutedCommand CloseCurrent = new RoutedCommand();
        public static RoutedCommand LogoutCommand = new RoutedCommand();
        public static RoutedCommand SearchLan_Search = new RoutedCommand();
        public static RoutedCommand Button_Ok = new RoutedCommand();
        public static RoutedCommand Button_Cancel = new RoutedCommand();
        public static RoutedCommand CertificateUpdate = new RoutedCommand();
        public static RoutedCommand SyncBootRunningConfig = new RoutedCommand();

        /// <summary>
        /// Runs once, before the first use of any member of Commands; the field initializers above
        /// have already created every command it adds gestures to.
        /// </summary>
        static Commands()
        {
            // Define some shortcuts

            LoadConfig.InputGestures.Add(new KeyGesture(Key.O, ModifierKeys.Control));
            SaveConfig.InputGestures.Add(new KeyGesture(Key.S, ModifierKeys.Control));
            SaveAsConfig.InputGestures.Add(new KeyGesture(Key.F12));
            ShowHelp.InputGestures.Add(new KeyGesture(Key.F1));
            RenameObject.InputGestures.Add(new KeyGesture(Key.F2));
            SearchText.InputGestures.Add(new KeyGesture(Key.F3));
            DoRefresh.InputGestures.Add(new KeyGesture(Key.F5));
            NewObject.InputGestures.Add(new KeyGesture(Key.F7));

            // F8 is added to the built-in WPF Delete command, not one declared here, so it reaches
            // every element that binds Delete; it only takes effect after Commands has been used
            // once.
            ApplicationCommands.Delete.InputGestures.Add(new KeyGesture(Key.F8));
        }

        /// <summary>
        /// Passing a null target makes WPF raise the command on the element that has keyboard focus
        /// and bubble it from there; if no binding on that route handles it, nothing happens.
        /// </summary>
        public static void Execute(RoutedCommand rc)
        {
            rc.Execute(null, null);
        }
    }

    /// <summary>
    /// Keyboard shortcuts that work "globally"
    /// </summary>
    public static class Shortcuts
    {
        public static RoutedCommand CloseTabDocument = new RoutedCommand();
        /// <summary>
        /// Both gestures go on the same command, so either Ctrl+W or Escape raises it.
        /// </summary>
        static Shortcuts()
        {
            CloseTabDocument.InputGestures.Add(new KeyGesture(Key.W, ModifierKeys.Control));
            CloseTabDocument.InputGestures.Add(new KeyGesture(Key.Escape));
        }
    }
}
