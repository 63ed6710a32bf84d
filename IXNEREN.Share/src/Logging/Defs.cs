using System;

namespace IXNEREN.Share.Logging
{
    /// <summary>
    /// Describes the formatting used before log printout
    /// </summary>
    [Flags]
    public enum LogPrefix
    {
        /// <summary>
        /// No prefix logging
        /// </summary>
        None = 0,
        /// <summary>
        /// [Timestamp] prefix logging
        /// </summary>
        Timestamp = 1,
        /// <summary>
        /// [Verbosity] prefix logging
        /// </summary>
        Verbosity = 2,
    }

    /// <summary>
    /// Verbosity level of logging
    /// </summary>
    public enum Verbosity
    {
        /// <summary>
        /// Listed in rising severity, so MinVerbosity filtering depends on this order; reordering
        /// changes what is filtered.
        /// </summary>
        Quiet,
        Debug,
        Minimal,
        Normal, // message
        Success,
        Warning,
        Error,
        /// <summary>
        /// As the minimum verbosity, turns logging off.
        /// </summary>
        None
    }

    /// <summary>
    /// Sink buffer flush type
    /// </summary>
    public enum SinkFlushType
    {
        /// <summary>
        /// Flush Sink method
        /// No flush is used
        /// </summary>
        None,
        /// <summary>
        /// Flush Sink method call
        /// Manual flush is enabled
        /// </summary>
        Manual,
        /// <summary>
        /// Immediate flush without buffer storage
        /// </summary>
        Immediate,
        /// <summary>
        /// Timer based flush
        /// </summary>
        Timed
    }

    /// <summary>
    /// Type of System.Timer to create
    /// </summary>
    public enum TimerThreadingType
    {
        /// <summary>
        /// None is used for sinks that are not Timed.
        /// </summary>
        None,

        /// <summary>
        /// Timer will be created as System.Timer
        /// </summary>
        System,
        /// <summary>
        /// Timer will be created as DispatcherTimer
        /// </summary>
        Dispatcher
    }
}
