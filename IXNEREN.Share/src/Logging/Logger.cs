/*
 * Routes log entries to a set of sinks, keeping at most one sink per concrete type in a dictionary
 * keyed by that type. Log and LogExc drop entries below MinVerbosity, let each sink format and
 * buffer its own copy, then flush only the sinks whose FlushType is Immediate. Timed sinks are
 * handled by the TimerManager created with this logger. Closing the last sink or calling CloseAll
 * marks the logger closed, and logging, flushing and lookups then do nothing until AddSink reopens
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Share.Logging {
    public class Logger : ILogger {
        public ITimerManager TimerManager { get { return _timerManager; } }
        public Verbosity MinVerbosity { get; set; }
        public bool IsClosed { get { return _loggerIsClosed; } }

        private bool _loggerIsClosed;
        private readonly Dictionary<Type, ILoggerSink> _sinks;
        private readonly ITimerManager _timerManager;

        public Logger() {
            _sinks = new Dictionary<Type, ILoggerSink>();
            _timerManager = new TimerManager(this);
            _loggerIsClosed = false;
            // The handlers stay attached for the life of the process, so each Logger instance
            // closes its sinks on exit or crash.
            AppDomain.CurrentDomain.ProcessExit += OnApplicationExit;
            AppDomain.CurrentDomain.UnhandledException += OnApplicationCrash;
        }

        public void Log(ILog log) {
            // Relies on the numeric order of Verbosity: an entry whose value is less than
            // MinVerbosity is dropped, and a MinVerbosity of None drops every entry.
            if( _loggerIsClosed || MinVerbosity == Verbosity.None || log.LogVerbosity < MinVerbosity ) {
                return;
            }
            foreach( var sink in _sinks.Values ) {
                sink.AddLog(log);
            }
            // Only Immediate sinks are flushed here.
            Flush(SinkFlushType.Immediate);
        }

        public void Log(string text, Verbosity verbosity = Verbosity.Normal, bool newLine = true) {
            if( _loggerIsClosed || MinVerbosity == Verbosity.None || verbosity < MinVerbosity ) {
                return;
            }
            foreach( var sink in _sinks.Values ) {
                // Each sink's own formatter produces the text, so the same call can read
                // differently in the file and in the GUI.
                var log = sink.Formatter.GetLog(text, verbosity, newLine);
                sink.AddLog(log);
            }
            Flush(SinkFlushType.Immediate);
        }

        public void LogExc(string text, Exception exc, Verbosity verbosity = Verbosity.Error, bool newLine = true) {
            if( _loggerIsClosed || MinVerbosity == Verbosity.None || verbosity < MinVerbosity ) {
                return;
            }
            foreach( var sink in _sinks.Values ) {
                var log = sink.Formatter.GetLog(text, exc, verbosity, newLine);
                sink.AddLog(log);
            }
            Flush(SinkFlushType.Immediate);
        }

        public IEnumerable<ILoggerSink> GetSinkBufferValues() {
            foreach( var val in _sinks.Values ) {
                yield return val;
            }
        }

        public IEnumerable<Type> GetSinkBufferKeys() {
            foreach( var val in _sinks.Keys ) {
                yield return val;
            }
        }

        /// <summary>
        /// Closes, after flushing, any Timed sink that the TimerManager no longer tracks; the list
        /// copy allows removal during the loop.
        /// </summary>
        public void ReevaluteSinkBuffer() {
            foreach( var kv in _sinks.ToList() ) {
                if( kv.Value.FlushType == SinkFlushType.Timed && _timerManager.GetTimedSink(kv.Key) == null ) {
                    Close(kv.Key, true);
                }
            }
        }

        public void FlushAll() {
            if( _loggerIsClosed ) return;
            foreach( var sink in _sinks.Values ) {
                sink.Flush();
            }
        }

        public void Flush(Type typeofSink) {
            if( _loggerIsClosed ) return;
            if( _sinks.ContainsKey(typeofSink) ) {
                _sinks[typeofSink].Flush();
            }
        }

        public void Flush(ILoggerSink sink) {
            Flush(sink.GetType());
        }

        public void Flush<T>() where T : ILoggerSink {
            Flush(typeof(T));
        }

        public void Flush(SinkFlushType flushType) {
            if( _loggerIsClosed ) return;
            foreach( var sink in _sinks.Values ) {
                if( sink.FlushType == flushType ) {
                    sink.Flush();
                }
            }
        }

        public void CloseAll() {
            if( _loggerIsClosed ) return;
            // Sinks are closed without a flush, so what happens to buffered entries depends on
            // each sink: FileSink drops its list, while GuiSink writes its queue.
            foreach( var kv in _sinks ) {
                kv.Value.Close();
            }
            _timerManager.CloseAll();
            _sinks.Clear();
            _loggerIsClosed = true;
        }

        public void Close(Type typeofSink, bool flushLogBuffer) {
            if( _loggerIsClosed ) return;
            if( _sinks.ContainsKey(typeofSink) ) {
                if( flushLogBuffer ) {
                    _sinks[typeofSink].Flush();
                }
                _timerManager.Close(typeofSink);
                _sinks[typeofSink].Close();
                _sinks.Remove(typeofSink);
            }
            // Runs even when the type was not registered, so closing any type on a logger with no
            // sinks closes the whole logger.
            if( _sinks.Count == 0 ) {
                CloseAll();
            }
        }

        public void Close(ILoggerSink sink, bool flushLogBuffer) {
            Close(sink.GetType(), flushLogBuffer);
        }

        public void Close<T>(bool flushLogBuffer) where T : ILoggerSink {
            Close(typeof(T), flushLogBuffer);
        }

        public ILoggerSink GetSink(Type typeofSink) {
            if( _loggerIsClosed ) return null;
            if( _sinks.ContainsKey(typeofSink) ) {
                return _sinks[typeofSink];
            }
            return null;
        }

        public ILoggerSink GetSink(ILoggerSink sink) {
            return GetSink(sink.GetType());
        }

        public T GetSink<T>() where T : ILoggerSink {
            // A missing sink gives null, and a registered sink of another type than T makes the
            // cast throw.
            return (T) GetSink(typeof(T));
        }

        /// <summary>
        /// Example: AddSink&lt;FileSink&gt;(Timed) with the default zero period, or with no timer
        /// type, falls back to Immediate and gets no timer.
        /// </summary>
        public void AddSink<T>(SinkFlushType flushType, TimeSpan flushPeriod = default, TimerThreadingType timerType = TimerThreadingType.None) where T : ILoggerSink, new() {
            if( _loggerIsClosed ) {
                _loggerIsClosed = false;
            }
            switch( flushType ) {
                // A None flush type adds nothing.
                case SinkFlushType.None:
                    return;

                case SinkFlushType.Timed:
                    if( flushPeriod == TimeSpan.Zero ) {
                        flushType = SinkFlushType.Immediate;
                    }
                    if( timerType == TimerThreadingType.None ) {
                        flushType = SinkFlushType.Immediate;
                    }
                    break;
            }
            // A second sink of the same type is ignored, and the first one keeps its settings.
            if( !_sinks.ContainsKey(typeof(T)) ) {
                var sink = new T() { FlushType = flushType, FlushPeriod = flushPeriod };
                _sinks.Add(typeof(T), sink);
                if( flushType == SinkFlushType.Timed ) {
                    _timerManager.AddTimedSink(sink, timerType);
                }
            }
        }

        public void ValidateSinks() {
            ILoggerSink uninitSink = null;
            // All stops at the first uninitialized sink, which the lambda records for the error
            // message.
            if( !_sinks.Values.All((sink) => {
                    if( !sink.IsInitialized ) {
                        uninitSink = sink;
                        return false;
                    }
                    return true;
                }) ) {
                throw new Exception("Sink {" + uninitSink.GetType().FullName + "} is not initialized properly!");
            }
        }

        public void UpdateSinkFlushPeriod(ILoggerSink sink, TimeSpan flushPeriod) {
            if( _loggerIsClosed || flushPeriod == TimeSpan.Zero ) {
                return;
            }
            var key = sink.GetType();
            if( !_sinks.ContainsKey(key) ) {
                return;
            }
            // Only sinks the TimerManager tracks as timed get the new period; other sinks are left
            // unchanged.
            foreach( var timedSinkKey in _timerManager.GetTimedSinkBufferKeys() ) {
                if( timedSinkKey.Equals(key) ) {
                    _sinks[timedSinkKey].FlushPeriod = flushPeriod;
                    _timerManager.GetTimedSink(timedSinkKey).Timer.SetFlushPeriod(flushPeriod);
                    _timerManager.Reset(timedSinkKey);
                }
            }
        }

        public void UpdateSinkFlushType(ILoggerSink sink, SinkFlushType flushType, TimeSpan flushPeriod = default, TimerThreadingType timerType = TimerThreadingType.None) {
            if( _loggerIsClosed ) return;
            switch( flushType ) {
                case SinkFlushType.None:
                    return;

                case SinkFlushType.Timed:
                    if( flushPeriod == TimeSpan.Zero ) {
                        return;
                    }
                    break;
            }
            if( flushType == SinkFlushType.Timed && timerType == TimerThreadingType.None ) {
                return;
            }
            var key = sink.GetType();
            if( !_sinks.ContainsKey(key) ) {
                return;
            }
            foreach( var timedSinkKey in _timerManager.GetTimedSinkBufferKeys() ) {
                if( timedSinkKey.Equals(key) ) {
                    _sinks[timedSinkKey].FlushType = flushType;
                    if( flushType == SinkFlushType.Immediate || flushType == SinkFlushType.None ) {
                        _timerManager.Close(key);
                        return;
                    }
                }
            }
            _sinks[key].FlushType = flushType; //Cant be none and not zero or none as flush period
            // Keeps an existing non-zero period; for example, a stored zero with 5 seconds given
            // becomes 5 seconds.
            _sinks[key].FlushPeriod = _sinks[key].FlushPeriod == TimeSpan.Zero ? flushPeriod : _sinks[key].FlushPeriod;
            _timerManager.AddTimedSink(sink, timerType);
        }

        /// <summary>
        /// Only the FileSink gets crash text: pending entries are written first, then the crash
        /// entry, and CloseAll's call to Close flushes it to disk before the finish banner.
        /// </summary>
        public void OnApplicationCrash(object sender, UnhandledExceptionEventArgs e) {
            FileSink sink = this.GetSink<FileSink>();
            if( sink == null || sink.IsInitialized == false ) {
                CloseAll();
                return;
            }
            sink.Flush();
            sink.WriteAppCrashLogEndText(e.ExceptionObject as Exception);
            CloseAll();
        }

        public void OnApplicationExit(object sender, EventArgs e) {
            // Nothing is flushed first, so entries still buffered are handled only by each sink's
            // Close.
            CloseAll();
        }
    }
}
