/*
 * Central logger contract in which log calls are routed to sinks registered by type, each with its
 * own flush type and an optional timer taken from TimerManager. Sinks can be flushed or closed one
 * at a time, by sink type, by flush type, or all at once. Their flush type and period can be
 * changed after they are added.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Share.Logging
{
    /// <summary>
    /// [Supported flush types]<br/>
    /// Manual    - must be manually flushed (manager.Flush(...))<br/>
    /// Immediate - immediate flush on every log<br/>
    /// Timed     - timer is created and set to Flushtimer-period and Logs is set for flush on end of the timer
    /// </summary>
    public interface ILogger
    {
        ITimerManager TimerManager { get; }
        Verbosity MinVerbosity { get; set; }
        bool IsClosed { get; }

        IEnumerable<ILoggerSink> GetSinkBufferValues();
        IEnumerable<Type> GetSinkBufferKeys();

        void Log(ILog log);
        void Log(string text, Verbosity verbosity = Verbosity.Normal, bool newLine = true);
        void LogExc(string text, Exception exc, Verbosity verbosity = Verbosity.Error, bool newLine = true);
        void FlushAll();
        void Flush(ILoggerSink sink);
        void Flush(Type typeofSink);
        void Flush<T>() where T : ILoggerSink;
        void Flush(SinkFlushType flushType);
        void CloseAll();
        void Close(ILoggerSink sink, bool flushLogBuffer);
        void Close(Type typeofSink, bool flushLogBuffer);
        void Close<T>(bool flushLogBuffer) where T : ILoggerSink;

        ILoggerSink GetSink(ILoggerSink sink);
        ILoggerSink GetSink(Type typeofSink);
        T GetSink<T>() where T : ILoggerSink;

        /// <summary>
        /// flushPeriod defaults to a zero TimeSpan and timerType to None; the header doc ties the
        /// period to the Timed flush type.
        /// </summary>
        void AddSink<T>(SinkFlushType flushType, TimeSpan flushPeriod = default, TimerThreadingType timerType = TimerThreadingType.None) where T : ILoggerSink, new();
        void ValidateSinks();
        void UpdateSinkFlushPeriod(ILoggerSink sink, TimeSpan flushPeriod);
        void UpdateSinkFlushType(ILoggerSink sink, SinkFlushType flushType, TimeSpan flushPeriod = default, TimerThreadingType timerType = TimerThreadingType.None);
        void ReevaluteSinkBuffer();
        /// <summary>
        /// These signatures match AppDomain.UnhandledException and the plain EventHandler, so both
        /// methods can be attached directly as application event handlers.
        /// </summary>
        void OnApplicationCrash(object sender, UnhandledExceptionEventArgs e);
        void OnApplicationExit(object sender, EventArgs e);
    }
}
