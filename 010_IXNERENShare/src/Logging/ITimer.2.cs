using System;

namespace IXNEREN.Share.Logging
{
    public interface ITimer
    {
        void Start();
        void Stop();
        void Pause();
        void Close();
        void Reset();
        /// <summary>
        /// Changes the interval and applies to following ticks.
        /// </summary>
        void SetFlushPeriod(TimeSpan flushPeriod);
    }
}
