using System;
using System.Collections.Generic;

namespace IXNEREN.Share.Logging
{
    /// <summary>
    /// Interface for all sinks used in logger configuration
    /// </summary>
    public interface ILoggerSink
    {
        /// <summary>
        /// Together with FlushPeriod this decides when buffered Logs get written.
        /// </summary>
        SinkFlushType FlushType { get; set; }
        TimeSpan FlushPeriod { get; set; }
        bool IsInitialized { get; }
        ILogFormatter Formatter { get; }

        /// <summary>
        /// Pending entries, emptied by Flush; stays empty for Immediate sinks.
        /// </summary>
        List<ILog> Logs { get; }


        /// <summary>
        /// Supplies whatever the sink must have first; IsInitialized tells whether it is ready.
        /// </summary>
        void SetSinkDependency<T>(T dependency) where T : ISinkDependency;

        /// <summary>
        /// Direct log writing.
        /// Should never be called publicly.
        /// Use Log() inside Logger instead.
        /// </summary>
        /// <param name="log"></param>
        void Write(ILog log);

        /// <summary>
        /// Adds the log into sink Log buffer.
        /// Will ignore log writing to this property if sink FlushType "Immediate".
        /// </summary>
        /// <param name="log">Log will not be parsed</param>
        void AddLog(ILog log);

        /// <summary>
        /// Calls Write function for each log inside the Logs list.
        /// Clears the list.
        /// </summary>
        void Flush();

        /// <summary>
        /// Calls Flush
        /// Prevents further logging
        /// </summary>
        void Close();
    }
}
