using System;
using System.Diagnostics;
using System.Windows.Threading;

namespace IXNEREN.Simuland4.Utils {
    /// <summary>
    /// Shows the thread count of this process in the main window title every half second while
    /// started; a second Start pauses.
    /// </summary>
    public class UserProcessThreadsMonitor {
        private readonly DispatcherTimer _timer;
        private readonly Process _process;

        private bool _wasStarted;

        public UserProcessThreadsMonitor() {
            _process = Process.GetCurrentProcess();
            _timer = new DispatcherTimer {
                Interval = TimeSpan.FromSeconds(0.5)
            };
        }

        public void Start() {
            if ( _wasStarted ) {
                Pause();
                return;
            }

            // Attached on start and detached on pause, so the handler is never subscribed twice.
            _timer.Tick += OnTimerTick;
            _timer.Start();

            _wasStarted = true;
        }

        public void Pause() {
            // Subscribing and unsubscribing to/from event is used for safety, in case 
            // Stop() was called so close to timer tick that a subscribed method was called.
            _timer.Tick -= OnTimerTick;

            _timer.Stop();

            App_Global.ResetTitleMonitorStats();

            _wasStarted = false;
        }

        private void OnTimerTick( object sender, EventArgs e ) {
            // Threads is cached by Process, so Refresh is needed for the count to change between
            // ticks.
            _process.Refresh();

            int threads = _process.Threads.Count;

            App_Global.UpdateTitleMonitorStats(
                threadCount : threads
                );
        }
    }
}
