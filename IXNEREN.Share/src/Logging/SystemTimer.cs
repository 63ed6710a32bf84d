/*
 * Runs a callback on a thread-pool timer once per flush period, and lets the timer be halted,
 * resumed or torn down. The timer object is created lazily on the first Start and dropped by
 * Close, so a Start after Close builds a fresh one with the current period.
 */
using System;
using System.Security.AccessControl;
using System.Threading;

namespace IXNEREN.Share.Logging
{
    public class SystemTimer : ITimer
    {
        private readonly Action<object> _callback;
        private TimeSpan _flushPeriod;

        private Timer _timer;
        private bool _isStopped;

        public SystemTimer(Action<object> callback, TimeSpan flushPeriod)
        {
            _callback = callback;
            _flushPeriod = flushPeriod;
            
            _timer = null;
            _isStopped = false;
        }

        public void Start()
        {
            if (_timer == null)
            {
                // The first callback fires one period after creation, then once every period.
                _timer = new Timer(CallbackWrapper, new object(), _flushPeriod, _flushPeriod);
            }
            else
            {
                if (_isStopped)
                {
                    // Resuming after Stop fires at once, then every period. A Start while already
                    // running does nothing.
                    _timer.Change(TimeSpan.Zero, _flushPeriod);
                    _isStopped = false;
                }
            }
        }

        public void Stop()
        {
            if (_timer != null)
            {
                _timer.Change(Timeout.Infinite, Timeout.Infinite);
                _isStopped = true;
            }
        }

        public void Pause()
        {
            Stop();
        }

        public void Close()
        {
            if (_timer == null) return;
            
            Stop();
            
            // Dispose signals the handle once queued callbacks finish, and WaitOne blocks until
            // then, so no flush runs after Close returns.
            using (var handle = new ManualResetEvent(false))
            {
                if (!_timer.Dispose(handle))
                {
                    throw new Exception("Timer");
                }
                
                if (!handle.WaitOne())
                {
                    throw new Exception("WaitHandle");
                }
            }

            _timer = null;
        }

        public void Reset()
        {
            Close();
            Start();
        }

        public void SetFlushPeriod(TimeSpan flushPeriod)
        {
            // Takes effect only when Start next creates or resumes the timer, not on a timer
            // already running.
            _flushPeriod = flushPeriod;
        }

        private void CallbackWrapper(object d)
        {
            _callback.Invoke(d);
        }
    }
}
