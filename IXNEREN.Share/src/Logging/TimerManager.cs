/*
 * Keeps one timed sink per concrete sink type and forwards lifecycle calls to their timers, either
 * to all at once or to one chosen by type or by a sink instance's runtime type. A closed flag
 * turns every call into a no-op except AddTimedSink, which reopens the manager. Closing all sinks,
 * or the last remaining one, closes the timers, asks the logger to re-evaluate its sink buffer,
 * and empties the dictionary.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Share.Logging
{
    public class TimerManager : ITimerManager
    {
        public bool IsClosed => _timerManagerIsClosed;
        
        private bool _timerManagerIsClosed;
        /// <summary>
        /// Keyed by the sink's GetType(), so two sinks of the same class cannot both be registered.
        /// </summary>
        private readonly Dictionary<Type, ITimedSink> _timedSinks;
        private readonly ILogger _logger;

        public TimerManager(ILogger logger)
        {
            _timedSinks = new Dictionary<Type, ITimedSink>();
            _logger = logger;
            _timerManagerIsClosed = false;
        }

        #region timedbuffer all access

        public IEnumerable<ITimedSink> GetTimedSinkBufferValues()
        {
            // As an iterator, the closed check runs when enumeration starts, not when the method
            // is called, and it yields nothing if the manager is closed.
            if (_timerManagerIsClosed) yield break;

            foreach (var timedSink in _timedSinks.Values)
            {
                yield return timedSink;
            }
        }
        public IEnumerable<Type> GetTimedSinkBufferKeys()
        {
            if (_timerManagerIsClosed) yield break;
            
            foreach (var key in _timedSinks.Keys)
            {
                yield return key;
            }
        }

        public void StartAll()
        {
            if (_timerManagerIsClosed) return;
            
            foreach (var timedSink in _timedSinks.Values)
            {
                // Null-conditional because sinks added with TimerThreadingType.None have no timer.
                timedSink.Timer?.Start();
            }
        }

        public void StopAll()
        {
            if (_timerManagerIsClosed) return;

            foreach (var timedSink in _timedSinks.Values)
            {
                timedSink.Timer?.Stop();
            }
        }

        public void PauseAll()
        {
            if (_timerManagerIsClosed) return;
            
            foreach (var timedSink in _timedSinks.Values)
            {
                timedSink.Timer?.Pause();
            }
        }

        public void ResetAll()
        {
            if (_timerManagerIsClosed) return;
            
            foreach (var timedSink in _timedSinks.Values)
            {
                timedSink.Timer?.Reset();
            }
        }

        public void CloseAll()
        {
            // A second CloseAll finds the flag set and returns.
            if (_timerManagerIsClosed) return;

            foreach (var timedSink in _timedSinks.Values)
            {
                timedSink.Timer?.Close();
            }

            // Runs once the timers are closed, and the flag is set and the dictionary cleared only
            // afterwards.
            _logger.ReevaluteSinkBuffer();

            _timerManagerIsClosed = true;
            _timedSinks.Clear();
        }

        #endregion

        #region timedbuffer specific access

        public void Start(Type typeofSink)
        {
            // Unknown types and a closed manager are ignored silently. Stop, Pause and Reset use
            // the same guard.
            if (!_timerManagerIsClosed && _timedSinks.ContainsKey(typeofSink))
            {
                _timedSinks[typeofSink].Timer.Start();
            }
        }

        public void Start(ILoggerSink sink)
        {
            // Looks up by the sink's runtime type, so any instance of the registered class reaches
            // the same timer.
            Start(sink.GetType());
        }

        public void Stop(Type typeofSink)
        {
            if (!_timerManagerIsClosed && _timedSinks.ContainsKey(typeofSink))
            {
                _timedSinks[typeofSink].Timer.Stop();
            }
        }

        public void Stop(ILoggerSink sink)
        {
            Stop(sink.GetType());
        }

        public void Pause(Type typeofSink)
        {
            if (!_timerManagerIsClosed && _timedSinks.ContainsKey(typeofSink))
            {
                _timedSinks[typeofSink].Timer.Pause();
            }
        }

        public void Pause(ILoggerSink sink)
        {
            Pause(sink.GetType());
        }

        public void Reset(Type typeofSink)
        {
            if (!_timerManagerIsClosed && _timedSinks.ContainsKey(typeofSink))
            {
                _timedSinks[typeofSink].Timer.Reset();
            }
        }

        public void Reset(ILoggerSink sink)
        {
            Reset(sink.GetType());
        }

        public void Close(Type typeofSink)
        {
            if (!_timerManagerIsClosed)
            {
                if (_timedSinks.ContainsKey(typeofSink))
                {
                    _timedSinks[typeofSink].Timer?.Close();
                    _timedSinks.Remove(typeofSink);
                }

                // Re-evaluated even when the type was not registered.
                _logger.ReevaluteSinkBuffer();

                // Removing the last sink closes the whole manager, which re-evaluates the sink
                // buffer a second time.
                if (_timedSinks.Count == 0)
                {
                    CloseAll();
                }
            }
        }

        public void Close(ILoggerSink sink)
        {
            Close(sink.GetType());
        }

        #endregion

        #region tasksink functionality

        public void AddTimedSink(ILoggerSink sink, TimerThreadingType timerType)
        {
            if (_timerManagerIsClosed)
            {
                // Adding to a closed manager reopens it, and it starts empty because CloseAll
                // cleared the dictionary.
                _timerManagerIsClosed = false;
            }

            var timedSink = new TimedSink(sink, timerType);
            // Dictionary.Add throws ArgumentException if a sink of the same type is already
            // registered.
            _timedSinks.Add(sink.GetType(), timedSink);
        }

        public ITimedSink GetTimedSink(Type typeofSink)
        {
            if(_timerManagerIsClosed)
            {
                return null;
            }

            // Throws KeyNotFoundException for an unregistered type while open, and returns null
            // only when closed.
            return _timedSinks[typeofSink];
        }

        public ITimedSink GetTimedSink(ILoggerSink sink)
        {
            return GetTimedSink(sink.GetType());
        }

        #endregion
    }
}
