/*
 * Samples the process's CPU use every half second on the dispatcher thread that builds the monitor
 * and passes it to App_Global.UpdateTitleMonitorStats. Start acts as a toggle: a second call
 * pauses instead, and Pause unhooks the tick handler, stops the timer and resets the shown stats.
 * Each tick measures against the previous sample, so the baseline fields must be set before the
 * timer runs.
 */
using System;
using System.Diagnostics;
using System.Windows.Threading;

namespace IXNEREN.Simuland4.Utils {
    public class CPU_UsageMonitor {
        private readonly DispatcherTimer _timer;
        private readonly Process _process;

        private TimeSpan _lastTotalProcessorTime;
        private DateTime _lastCheckTime;
        private bool _wasStarted;

        public CPU_UsageMonitor() {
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

            _timer.Tick += OnTimerTick;
            // The baseline is set again on every start, so time spent paused is not counted in the
            // first sample.
            _lastCheckTime = DateTime.Now;
            _lastTotalProcessorTime = _process.TotalProcessorTime;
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
            // Process caches its values, so without Refresh the processor time would not advance
            // between ticks.
            _process.Refresh();

            DateTime currentCheckTime = DateTime.Now;
            TimeSpan currentTotalProcessorTime = _process.TotalProcessorTime;

            double timeDifference = (currentCheckTime - _lastCheckTime).TotalMilliseconds;
            double processorTimeDifference = (currentTotalProcessorTime - _lastTotalProcessorTime).TotalMilliseconds;

            // With a 500 ms gap and 250 ms of processor time, cpuUsage is 50. It can go above 100
            // because TotalProcessorTime sums all threads. The next line divides by the core
            // count, giving 12.5 on four cores.
            double cpuUsage = (processorTimeDifference / timeDifference) * 100;
            double cpuUsageTotal = processorTimeDifference / timeDifference / Environment.ProcessorCount * 100;

            _lastTotalProcessorTime = currentTotalProcessorTime;
            _lastCheckTime = currentCheckTime;

            App_Global.UpdateTitleMonitorStats(
                mainThreadUsage: cpuUsage,
                cpuAvgUsage: cpuUsageTotal
                );
        }
    }
}
