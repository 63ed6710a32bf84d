/*
 * Contract for managing the timers of logger sinks, keyed by sink type. Callers start, stop,
 * pause, reset or close every timer at once, or one timer picked by type or by sink instance.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Share.Logging
{
    public interface ITimerManager
    {
        bool IsClosed { get; }

        void StartAll();
        void StopAll();
        void PauseAll();
        void ResetAll();
        void CloseAll();

        void Start(Type typeOfSink);
        void Start(ILoggerSink sink);

        void Stop(Type typeOfSink);
        void Stop(ILoggerSink sink);

        void Pause(Type typeOfSink);
        void Pause(ILoggerSink sink);

        void Reset(Type typeOfSink);
        void Reset(ILoggerSink sink);

        void Close(Type typeOfSink);
        void Close(ILoggerSink sink);
        
        /// <summary>
        /// Registers the sink together with a new timer of the given threading kind.
        /// </summary>
        void AddTimedSink(ILoggerSink sink, TimerThreadingType timerType);

        ITimedSink GetTimedSink(Type typeOfSink);
        ITimedSink GetTimedSink(ILoggerSink sink);
        
        /// <summary>
        /// Values and keys of the same type-keyed collection of timed sinks.
        /// </summary>
        IEnumerable<ITimedSink> GetTimedSinkBufferValues();
        
        IEnumerable<Type> GetTimedSinkBufferKeys();
    }
}
