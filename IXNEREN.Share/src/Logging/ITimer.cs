/*
 * Abstracts a periodic timer whose lifecycle and flush period callers control.
 */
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
        void SetFlushPeriod(TimeSpan flushPeriod);
    }
}
