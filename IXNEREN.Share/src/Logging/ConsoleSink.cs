using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Share.Logging
{
    /// <summary>
    /// A default log sink implementation using generic .NET Console.Write capabilities
    /// </summary>
    public class ConsoleSink : ILoggerSink
    {
        /// <summary>
        /// Holds log sink flush type - START_OPERATION_COMPLETE or PER_PERIOD
        /// </summary>
        public SinkFlushType FlushType { get; set; }

        /// <summary>
        /// Holds value used as flushing interval when flush type is configured to PER_PERIOD
        /// </summary>
        public TimeSpan FlushPeriod { get; set; }

        /// <summary>
        /// Holds logs that has been added to the sink. Used to write logs to the sink output once the flush condition is met
        /// </summary>
        private readonly List<ILog> _logs;

        /// <summary>
        /// Holds lock object used to synchronize access to the logs that are accessed by multiple threads
        /// </summary>
        private readonly object _sinkLock;

        /// <summary>
        /// Holds info whether the console sink is being closed.
        /// </summary>
        private bool _isClosing;

        /// <summary>
        /// Indicates whether the sink is initialized to start accepting published logs
        /// </summary>
        public bool IsInitialized { get; private set; }

        /// <summary>
        /// Holds a formatter used to create a valid log prior to the sink writes the log
        /// </summary>
        public ILogFormatter Formatter { get; }

        /// <summary>
        /// Returns a copy of the logs to prevent data segmentation
        /// </summary>
        public List<ILog> Logs => _logs.ToList();

        /// <summary>
        /// Sets sink with a default formatter and sets its initialization flag to true, meaning 
        /// its ready to recieve the logs.
        /// </summary>
        public ConsoleSink()
        {
            _logs = new List<ILog>();
            // The default formatter adds only the verbosity prefix, with no timestamp.
            Formatter = new ConsoleLogFormatter { LogPrefix = LogPrefix.Verbosity };
            // The sink counts as ready as soon as it is constructed. No separate start step
            // exists.
            IsInitialized = true;
            _sinkLock = new object();
            _isClosing = false;
        }

        /// <summary>
        /// Writes the message provided by the log with a color respecting its verbosity using Console.Write
        /// </summary>
        /// <param name="log">Log containing verbosity and message that is to be written</param>

        public void Write(ILog log)
        {
            // The colour is set just before this text and reset right after it, so it never spills
            // into later console output.
            SetOutputTextStyling(log.LogVerbosity);
            Console.Write(log.LogText);
            UnsetOutputTextStyling();
        }

        /// <summary>
        /// Adds log to the sink which is then written once the flush condition is met
        /// </summary>
        /// <param name="log">Log to add</param>
        public void AddLog(ILog log)
        {
            // Logs stay buffered here and are written only by Flush or Close.
            lock (_sinkLock)
            {
                _logs.Add(log);
            }
        }

        /// <summary>
        /// Provides to the outside world ability to logger to perform log sink Flush.
        /// Typically used for outside triggered log flush, while log sink is configured to use "Start/End operations" flush strategy.
        /// </summary>
        public void Flush()
        {
            // Once Close has run, Flush writes nothing. Close has already drained the buffer.
            if (_isClosing) return;
            lock (_sinkLock)
            {
                // Writing and clearing happen under one lock, so each buffered log is written once
                // and in the order it was added.
                foreach (var log in _logs)
                {
                    Write(log);
                }
                _logs.Clear();
            }
        }

        /// <summary>
        /// Called by the logger when its about to shut down. Flushes remaining logs and closes the sink.
        /// </summary>
        public void Close()
        {
            lock (_sinkLock)
            {
                // The flag is set inside the lock, so a Flush that starts after Close returns
                // early instead of writing again.
                _isClosing = true;
                foreach (var log in _logs)
                {
                    Write(log);
                }
                _logs.Clear();
            }
        }

        /// <summary>
        /// Sets Console.Write color used for writing logs depending on given verbosity
        /// </summary>
        /// <param name="verbosity">Log importance level</param>
        private void SetOutputTextStyling(Verbosity verbosity)
        {
            // White is set first, so a verbosity the switch does not list is written in white and
            // not in the previous log's colour.
            Console.ForegroundColor = ConsoleColor.White;
            switch (verbosity)
            {
                case Verbosity.Debug:
                    Console.ForegroundColor = ConsoleColor.Blue;
                    break;
                case Verbosity.Normal:
                case Verbosity.Minimal:
                    Console.ForegroundColor = ConsoleColor.White;
                    break;
                case Verbosity.Success:
                    Console.ForegroundColor = ConsoleColor.Green;
                    break;
                case Verbosity.Warning:
                    Console.ForegroundColor = ConsoleColor.Yellow;
                    break;
                case Verbosity.Error:
                    Console.ForegroundColor = ConsoleColor.Red;
                    break;
            }
        }

        /// <summary>
        /// Resets Console.Write text color to its default
        /// </summary>
        private void UnsetOutputTextStyling()
        {
            // This resets to white, not to the colour the console had before, so any other
            // starting colour is not restored.
            Console.ForegroundColor = ConsoleColor.White;
        }

        /// <summary>
        /// The console sink takes no dependencies, so this call has no effect.
        /// </summary>
        public void SetSinkDependency<T>(T dependency) where T : ISinkDependency
        {
        }
    }
}
