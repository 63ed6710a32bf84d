/*
 * Every half second, sends three memory figures for the current process to
 * App_Global.UpdateTitleMonitorStats: the GC's managed heap estimate, private bytes and working
 * set. Start and Pause work as a toggle; a second Start pauses, and Pause resets the shown stats.
 */
using System;
using System.Diagnostics;
using System.Windows.Threading;

namespace IXNEREN.Simuland4.Utils {
    public class ProcessTotalMemoryMonitor {
        private readonly DispatcherTimer _timer;
        private readonly Process _process;

        private bool _wasStarted;

        public ProcessTotalMemoryMonitor() {
            _timer = new DispatcherTimer {
                Interval = TimeSpan.FromSeconds(0.5)
            };
            _process = Process.GetCurrentProcess();
        }

        public void Start() {
            if ( _wasStarted ) {
                Pause();
                return;
            }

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
            // Process caches its properties, so without this call the two sizes below would stay
            // at their first read.
            _process.Refresh();

            // Passing false reads the current estimate without triggering a collection.
            long memoryGC_Usage = GC.GetTotalMemory( forceFullCollection: false );
            long memoryPrivate = _process.PrivateMemorySize64;
            long memoryWorkingSet = _process.WorkingSet64;

            App_Global.UpdateTitleMonitorStats(
                managedMemUsage : memoryGC_Usage,
                privateMemUsage : memoryPrivate,
                sharedMemUsage : memoryWorkingSet
                );
        }
    }
}
