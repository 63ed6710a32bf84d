using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using IXNEREN.Translates;
using Syncfusion.Windows.Shared;

namespace IXNEREN.Share
{
    public partial class Form_ProcessScreen : ChromelessWindow
    {
        #region Variables

        /// <summary>
        /// All reads and writes of the shared state below are meant to go through this lock, since
        /// callers and the window's own dispatcher thread touch it.
        /// </summary>
        private static readonly object _instanceLock = new object(); //lock
        private static Thread _instanceThread = null; //Thread
        private static Form_ProcessScreen _instance = null;
        /// <summary>
        /// Every assignment to State raises CustomState_Changed, so setting it runs the show/hide
        /// state machine synchronously on the caller's thread.
        /// </summary>
        private static CustomWindowState _state = CustomWindowState.Closed;
        /// <summary>
        /// Set when the user closes the window; while true, ShowDialog returns without showing
        /// anything.
        /// </summary>
        private static bool _closedByUser = false;
        private static Action CustomState_Changed;
        private static CustomWindowState State
        {
            get { return _state; }
            set
            {
                _state = value;
                OnCustomState_Changed();
            }

        }

        public static string InternalState { get { return State.ToString(); } }
        public static Action<Form_ProcessScreen> OnProcessScreen_Closed;

        #endregion

        #region Constructor

        /// <summary>
        /// Private, so the only instance is created on the dedicated dispatcher thread in
        /// CustomWindowDispatcherStartup.
        /// </summary>
        private Form_ProcessScreen()
        {
            C_ShareGlobal.SetThreadLanguage();
            this.Loaded += Window_Loaded;
            this.Closing += Window_Closing;
            this.IsVisibleChanged += Window_IsVisible;
            InitializeComponent();
            DataContext = this;
            //Subscribe to system shutdown event, to properly close the custom window
            //Not to close the parent application later
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                Application.Current.Exit += CustomWindowShutdown;
            }));
        }

        #endregion

        #region Visibility/Closing Window

        //User wants to close this window
        //Let's ignore that and just hide the window
        public static void CustomWindowClose()
        {
            lock (_instanceLock)
            {
                State = CustomWindowState.Closing;
                _closedByUser = false;
            }
        }

        //User wants to close this window
        //Force close and dont cancel
        public static void CustomWindowCloseProcessDispatcher()
        {
            Dispatcher.FromThread(_instanceThread).Invoke(() =>
            {
                State = CustomWindowState.Closing;
                _closedByUser = false;
            });

        }

        //Global shutdown event
        //We need to close this window, but not the parent
        private void CustomWindowShutdown(object sender, ExitEventArgs e)
        {
            Dispatcher.CurrentDispatcher.Invoke(new Action(() =>
            {
                CustomWindowClose();
            }));

            // Stopping this dispatcher ends its message loop. Any error is swallowed so that
            // application exit is not interrupted.
            try
            {
                Dispatcher.CurrentDispatcher.InvokeShutdown();
            }
            catch
            {
                // ignored
            }
        }

        //Show the top-level custom window
        //If hidden show, else create new one
        public static void ShowDialog()
        {
            GetCustomWindow();
        }

        //Show the top-level custom window
        //If hidden show, else create new one
        private static void GetCustomWindow()
        {
            // A close by the user blocks every later show, because nothing shown here sets the
            // flag back to false after Window_Closing sets it.
            if (_closedByUser) return;

            //Create window, if it doesnt exist (first show win etc)
            if (_instanceThread == null)
            {
                //Threading model
                CustomState_Changed += CustomWindowStateHandle_Changed;
                _instanceThread = new Thread(CustomWindowDispatcherStartup) { Name = "Form_ProcessScreen DISPATCHER", IsBackground = true };
                C_ShareGlobal.SetThreadLanguage(_instanceThread);
                // WPF windows need an STA thread. Background means this thread does not keep the
                // process running on exit.
                _instanceThread.SetApartmentState(ApartmentState.STA);
                _instanceThread.Start();
            }

            lock (_instanceLock)
            {
                //Signal that we want to open the window
                //Locked fast but this custom window thread does the real
                //showing work in the background
                State = CustomWindowState.Opening;
            }

        }

        //Creates the custom window dispatcher and shows the windows through it.
        private static void CustomWindowDispatcherStartup()
        {
            try
            {
                lock (_instanceLock)
                {
                    //Show it first time
                    if (_instance == null)
                    {
                        _instance = new Form_ProcessScreen();
                        // Re-assigning State raises the change event again, so a pending Opening
                        // request made before the window existed is now acted on.
                        State = State;  //Make sure it will be processed by the state machine, to handle parent closing (and so on)
                    }
                }
                //Run the dispatcher
                Dispatcher.Run();
            }
            catch (ThreadAbortException)
            {
                Dispatcher.CurrentDispatcher.Invoke(new Action(() =>
                {
                    CustomWindowClose();
                }));

                Dispatcher.CurrentDispatcher.InvokeShutdown();
            }
        }

        //Actually show the window on the custom window thread
        private static void ShowWindowSafe(Window wnd)
        {
            //Force to topmost level
            //Show on the dispatcher
            if (wnd.Dispatcher.CheckAccess())
            {
                wnd.Topmost = true;
                wnd.Show();
            }
            else
            {
                Dispatcher.FromThread(_instanceThread).BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                {
                    wnd.Topmost = true;
                    wnd.Show();
                }));
            }

        }

        //Actually hide the window on the custom window thread
        private static void CloseWindowSafe(Window w)
        {
            //Hide the window
            if (w.Dispatcher.CheckAccess())
            {
                w.Hide();
            }
            else
            {
                Dispatcher.FromThread(_instanceThread).BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                {
                    w.Hide();
                }));
            }
            // The closed callback runs on the calling thread and may run before the queued Hide
            // has actually happened.
            if (OnProcessScreen_Closed != null) { OnProcessScreen_Closed(_instance); }
            // Gives focus back to the main window after the progress window hides.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (Application.Current?.MainWindow != null)
                {
                    Application.Current.MainWindow.Activate();
                }

            }));
        }

        //Gets called when a window requests through CustomWindowClose()
        // to close the custom window (the owner window does it if it closes)
        //Lets abort this forced closing by canceling the
        //windows closing event
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is always cancelled so that the window is only hidden and can be shown again
            // later.
            e.Cancel = true; //cancel closing, only hide
            CustomWindowClose();
            // CustomWindowClose resets _closedByUser to false, so the flag must be set to true
            // after that call, not before it.
            lock (_instanceLock)
            {
                _closedByUser = true;
            }
        }

        #endregion

        //Other events 

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var closeControl = GetTemplateChild("CloseButton") as TitleButton;
        }


        //Gets called when the window shows, hides
        private void Window_IsVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (Visibility == System.Windows.Visibility.Hidden || Visibility == System.Windows.Visibility.Collapsed)
            {
                ProgressBar.IsIndeterminate = false;
            }
            else
            {
                ProgressBar.IsIndeterminate = true;
            }
        }

        private static void OnCustomState_Changed()
        {
            CustomState_Changed?.Invoke();
        }

        /// <summary>
        /// A small state machine: Opening leads to show and then Opened, Closing leads to hide and
        /// then Closed. Opened, Closed and None are end states.
        /// </summary>
        private static void CustomWindowStateHandle_Changed()
        {
            if (_instance == null) return;

            //We requested that the window should show
            if (State == CustomWindowState.Opening)
            {
                ShowWindowSafe(_instance); //show the window on the custom dispatcher
                // Setting Opened raises this handler again, but that state matches no branch, so
                // there is no loop.
                lock (_instanceLock) { State = CustomWindowState.Opened; }//Remember new state
            }
            //We requested a close, so hide the window
            else if (State == CustomWindowState.Closing)
            {
                CloseWindowSafe(_instance); //hide it 
                lock (_instanceLock) { State = CustomWindowState.Closed; }//Remember new state
            }

        }

        enum CustomWindowState
        {
            None,

            Opening,
            Opened,

            Closing,
            Closed
        }

    }
}
