using System;
using System.Collections.Generic;

namespace IXNEREN.Share.Logging
{
    public interface ITimerManager
    {
        /// <summary>
        /// After CloseAll the manager no longer runs timers.
        /// </summary>
        bool IsClosed { get; }

        IEnumerable<ITimedSink> GetTimedSinkBufferValues();
        IEnumerable<Type> GetTimedSinkBufferKeys();

        void StartAll();
        void StopAll();
        void PauseAll();
        void CloseAll();
        void ResetAll();

        /// <summary>
        /// Every operation can target a sink instance or a sink type, since there is one timed sink
        /// per type.
        /// </summary>
        void Start(Type typeofSink);
        void Start(ILoggerSink sink);
        void Stop(Type typeofSink);
        void Stop(ILoggerSink sink);
        void Pause(Type typeofSink);
        void Pause(ILoggerSink sink);
        void Close(Type typeofSink);
        void Close(ILoggerSink sink);
        void Reset(Type typeofSink);
        void Reset(ILoggerSink sink);

        /// <summary>
        /// Adds a timer to the associated sink.
        /// Creates the timer and starts it.
        /// If there is already a timer for this sink, it will be overriden.
        /// </summary>
        /// <param name="sink">Associated sink</param>
        void AddTimedSink(ILoggerSink sink, TimerThreadingType timerType);

        /// <summary>
        /// Looks the timed sink up by sink type or by sink instance.
        /// </summary>
        ITimedSink GetTimedSink(Type typeofSink);
        ITimedSink GetTimedSink(ILoggerSink sink);
    }
}
