/*
 * Builds a Logger step by step: AddSink and SetMinVerbosity pass straight to the logger, while
 * dependencies are held per sink type until Build. Build gives each added sink its matching
 * dependency, throws through ValidateSinks if any sink is still uninitialized, starts the timers
 * and casts the logger to T. Because matching happens only in Build, SetSinkDependency and AddSink
 * may be called in either order.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Share.Logging {
    public class LoggerConfigurator : ILoggerConfigurator {
        private readonly ILogger _logger;
        private readonly Dictionary<Type, ISinkDependency> _sinkDependencies;

        private LoggerConfigurator() {
            _logger = new Logger();
            _sinkDependencies = new Dictionary<Type, ISinkDependency>();
        }

        public static ILoggerConfigurator Init() {
            return new LoggerConfigurator();
        }

        public T Build<T>() where T : ILogger {
            MatchAndSetSinkDependencies();
            _logger.ValidateSinks();
            _logger.TimerManager.StartAll();
            // T must be a type the Logger instance can be cast to, otherwise the cast throws.
            return (T) _logger;
        }

        public ILoggerConfigurator AddSink<T>(SinkFlushType flushType, TimeSpan flushPeriod, TimerThreadingType timerType) where T : ILoggerSink, new() {
            _logger.AddSink<T>(flushType, flushPeriod, timerType);
            return this;
        }

        public ILoggerConfigurator AddSink<T>(SinkFlushType flushType) where T : ILoggerSink, new() {
            _logger.AddSink<T>(flushType);
            return this;
        }

        public ILoggerConfigurator SetSinkDependency<T>(ISinkDependency dependency) where T : ILoggerSink {
            if( !_sinkDependencies.ContainsKey(typeof(T)) ) {
                // The first dependency given for a type is kept, and later ones are ignored.
                _sinkDependencies.Add(typeof(T), dependency);
            }
            return this;
        }

        private void MatchAndSetSinkDependencies() {
            foreach( var type in _logger.GetSinkBufferKeys() ) {
                if( _sinkDependencies.ContainsKey(type) ) {
                    _logger.GetSink(type).SetSinkDependency(_sinkDependencies[type]);
                }
            }
            // Dependencies for sink types that were never added are discarded here.
            _sinkDependencies.Clear();
        }

        public ILoggerConfigurator SetMinVerbosity(Verbosity verbosity) {
            _logger.MinVerbosity = verbosity;
            return this;
        }
    }
}
