using System;
using System.Windows.Threading;

namespace IXNEREN.Share.Logging
{
    /// <summary>
    /// Timer implementation that wraps WPF DispatcherTimer
    /// </summary>
    public class DispatcherTimerWrapper : ITimer
    {
        /// <summary>
        /// An action supplied by the logger when the timer ticks
        /// </summary>
        private readonly Action<object> _callback;

        /// <summary>
        /// Holds a period of time between ticks
        /// </summary>
        private TimeSpan _flushPeriod;

        /// <summary>
        /// An instance of WPF dispatcher timer wrapped
        /// </summary>
        private DispatcherTimer _timer;

        /// <summary>
        /// Sets a callback supplied by the logger and initial value of the flush period
        /// </summary>
        /// <param name="callback">A code to be run each time this timer ticks</param>
        /// <param name="flushPeriod">Period of time between flushes</param>
        public DispatcherTimerWrapper(Action<object> callback, TimeSpan flushPeriod)
        {
            _callback = callback;
            _flushPeriod = flushPeriod;
            _timer = null;
        }
         
        /// <summary>
        /// Starts the timer
        /// </summary>
        public void Start()
        {
            if (_timer == null)
            {
                // CurrentDispatcher binds the timer to the calling thread, so ticks run on the
                // thread that first calls Start. That thread must run its dispatcher.
                _timer = new DispatcherTimer(DispatcherPriority.Normal, Dispatcher.CurrentDispatcher);
            }

            // The interval is read on every Start, so SetFlushPeriod takes effect only at the next
            // Start or Reset.
            _timer.Interval = _flushPeriod;
            // Each Start subscribes once. A second Start without a Stop in between subscribes
            // again, and the callback then runs twice per tick.
            _timer.Tick += CallbackWrapper;
            _timer.Start();
        }

        /// <summary>
        /// Stops the timer, so that no more logs are flushed periodically
        /// </summary>
        public void Stop()
        {
            if (_timer != null)
            {
                _timer.Stop();
                // Unsubscribing keeps a later Start from adding a second handler.
                _timer.Tick -= CallbackWrapper;
            }
        }

        /// <summary>
        /// Indicates desire to pause the timer. Does exactly the same thing as Stop().
        /// </summary>
        public void Pause()
        {
            if (_timer != null)
            {
                Stop();
            }
        }

        /// <summary>
        /// Indicates desire to close the timer and finish all activities connected to the timer
        /// </summary>
        public void Close()
        {
            if (_timer != null)
            {
                _timer.Stop();
                // Dropping the timer means a Start after Close builds a new timer on the calling
                // thread.
                _timer = null;
            }
        }

        /// <summary>
        /// Provides the capability to restart the timer. Does exactly the same thing as Stop() and Start().
        /// </summary>
        public void Reset()
        {
            Stop();
            // Stop then Start applies any period set since the last Start.
            Start();
        }

        /// <summary>
        /// Provides the capability to change logger default flush period (interval) in the middle of the logging.
        /// NOTE: Logger flush period has nothing to do with log sinks flush period, which can be independently changed.
        /// </summary>
        /// <param name="flushPeriod">New flush period to apply to the timer</param>
        public void SetFlushPeriod(TimeSpan flushPeriod)
        {
            _flushPeriod = flushPeriod;
        }

        /// <summary>
        /// A wrapper for the action supplied by the logger to be run when the timer ticks, 
        /// so that "CallbackWrapper" can be subscribed to the Timer.Tick event
        /// </summary>
        /// <param name="d">Sender of the event</param>
        /// <param name="e">Data part of the event</param>
        private void CallbackWrapper(object d, EventArgs e)
        {
            // The sender, the DispatcherTimer itself, is what the callback receives.
            _callback(d);
        }
      }
}
