/*
 * Fluent builder for a logger: AddSink, SetSinkDependency and SetMinVerbosity each return the
 * configurator so calls can be chained, and Build then produces the typed logger.
 */
using System;

namespace IXNEREN.Share.Logging
{
    public interface ILoggerConfigurator
    {
        T Build<T>() where T : ILogger;
        ILoggerConfigurator AddSink<T>(SinkFlushType flushType, TimeSpan flushPeriod, TimerThreadingType timerType) where T : ILoggerSink, new();
        ILoggerConfigurator AddSink<T>(SinkFlushType flushType) where T : ILoggerSink, new();
        ILoggerConfigurator SetSinkDependency<T>(ISinkDependency dependency) where T : ILoggerSink;
        ILoggerConfigurator SetMinVerbosity(Verbosity verbosity);
    }
}
