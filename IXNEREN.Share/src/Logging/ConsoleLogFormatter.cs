using System;
using System.Text;

namespace IXNEREN.Share.Logging
{
    /// <summary>
    /// A default log formatter implementation for Console Sink.
    /// Unless the "no log prefix" option is set, it constructs log with verbosity and/or
    /// current date time in front of the message.
    /// </summary>
    public class ConsoleLogFormatter : ILogFormatter
    {
        /// <summary>
        /// Holds the prefix options (verbosity and/or timestamp) put in front of the message
        /// </summary>
        public LogPrefix LogPrefix { get; set; }

        /// <summary>
        /// An internal StringBuilder instance dedicated to construct formatted log
        /// </summary>
        private readonly StringBuilder _sb;

        /// <summary>
        /// Creates the internal string builder (log constructor).
        /// </summary>
        public ConsoleLogFormatter()
        {
            // The buffer is reused across calls, so calls to GetLog on one instance must not
            // overlap, or their texts mix. 64 is only the starting capacity and grows as needed.
            _sb = new StringBuilder(64);
        }

        /// <summary>
        /// Constructs a formatted Log instance from a passed in message and verbosity. Uses internal StringBuilder object.
        /// Formatted log contains message passed in prefixed by verbosity and current date time if opted for and followed
        /// by a new line if such option was specified.
        /// </summary>
        /// <param name="text">A message to format into Log</param>
        /// <param name="verbosity"> Log importance level</param>
        /// <param name="newLine">Indicates whether should be followed by a new line</param>
        /// <returns>A formatted log ready to be logged/written to particular log sink</returns>
        public ILog GetLog(string text, Verbosity verbosity, bool newLine)
        {
            // Prefixes come in a fixed order, verbosity then timestamp, e.g. "[ERROR] [2:05:09 PM]
            // Disk full". With neither flag set, the log is the bare text.
            if (LogPrefix.HasFlag(LogPrefix.Verbosity))
            {
                _sb.Append(GetVerbosityPrefix(verbosity));
            }
            if (LogPrefix.HasFlag(LogPrefix.Timestamp))
            {
                _sb.Append(GetTimestampPrefix(DateTime.Now));
            }
            if (newLine)
            {
                _sb.AppendLine(text);
            }
            else
            {
                _sb.Append(text);
            }

            // ToString copies the current content, so the Log keeps its text after the buffer is
            // cleared below.
            var formattedLog = new Log(_sb.ToString(), verbosity);
            // Clearing here leaves the buffer empty, so the next call starts without this call's
            // text.
            _sb.Clear();
            return formattedLog;
        }

        /// <summary>
        /// Constructs a formatted Log instance from a passed in message, Exception and verbosity. Uses internal StringBuilder object.
        /// Formatted log contains the message followed by the exception type and message, prefixed by verbosity and
        /// current date time if opted for and followed by a new line if such option was specified.
        /// </summary>
        /// <param name="text">A message to format into Log</param>
        /// <param name="exc">Exception that occurred and should be logged</param>
        /// <param name="verbosity"> Log importance level</param>
        /// <param name="newLine">Indicates whether should be followed by a new line</param>
        /// <returns>A formatted log ready to be logged/written to particular log sink</returns>
        public ILog GetLog(string text, Exception exc, Verbosity verbosity, bool newLine)
        {
            // exc must not be null. A null throws here, before anything is appended, so the buffer
            // stays empty for the next call.
            var excText = $" | Exception: {exc.GetType().Name} -> {exc.Message}";

            if (LogPrefix.HasFlag(LogPrefix.Verbosity))
            {
                _sb.Append(GetVerbosityPrefix(verbosity));
            }
            if (LogPrefix.HasFlag(LogPrefix.Timestamp))
            {
                _sb.Append(GetTimestampPrefix(DateTime.Now));
            }

            if (newLine)
            {
                _sb.Append(text);
                // The line break follows the exception part, so message and exception stay on one
                // line.
                _sb.AppendLine(excText);
            }
            else
            {
                _sb.Append(text);
                _sb.Append(excText);
            }

            var formattedLog = new Log(_sb.ToString(), verbosity);

            _sb.Clear();

            return formattedLog;
        }

        /// <summary>
        /// Constructs a formatted verbosity prefix, that contains passed in verbosity (log importance level)
        /// </summary>
        /// <param name="verbosity">log importance level</param>
        /// <returns>A string that represents formatted verbosity prefix</returns>
        public string GetVerbosityPrefix(Verbosity verbosity)
        {
            // Minimal and Normal both map to [INFO]. Any value not listed gets no prefix, not a
            // blank placeholder.
            switch (verbosity)
            {
                case Verbosity.Debug:
                    return "[DEBUG] ";
                case Verbosity.Minimal:
                case Verbosity.Normal:
                    return "[INFO] ";
                case Verbosity.Success:
                    return "[SUCCESS] ";
                case Verbosity.Warning:
                    return "[WARNING] ";
                case Verbosity.Error:
                    return "[ERROR] ";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Constructs a formatted date time prefix from passed in DateTime instance 
        /// </summary>
        /// <param name="time">DateTime instance, that contains a required local date time</param>
        /// <returns>A string that represents formatted date time prefix</returns>
        public string GetTimestampPrefix(DateTime time)
        {
            // ToLongTimeString follows the calling thread's current culture, so the console format
            // depends on machine settings, e.g. "2:05:09 PM" under en-US.
            return $"[{time.ToLongTimeString()}] ";
        }
    }
}
