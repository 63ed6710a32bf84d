using System;
using System.Globalization;
using System.Text;
using System.Threading;

namespace IXNEREN.Share.Logging
{
    /// <summary>
    /// A default log formatter implementation for File Sink.
    /// It constructs log with verbosity and/or current date time in front of the message.
    /// </summary>
    public class FileLogFormatter : ILogFormatter
    {
        /// <summary>
        /// Holds the prefix options (verbosity and/or timestamp) put in front of the message
        /// </summary>
        public LogPrefix LogPrefix { get; set; }

        /// <summary>
        /// Holds culture to be used for log formatting
        /// </summary>
        private readonly CultureInfo _invariantCulture = new CultureInfo("cs-CZ");

        /// <summary>
        /// Holds previous culture value to be used when previous culture is suppose to swap back during formatting process.
        /// </summary>
        private CultureInfo _cultureToSwitchBackTo;

        /// <summary>
        /// Holds previous UI culture value to be used when previous culture is suppose to swap back during formatting process.
        /// </summary>
        private CultureInfo _cultureUIToSwitchBackTo;

        /// <summary>
        /// An internal StringBuilder instance dedicated to construct formatted log
        /// </summary>
        private readonly StringBuilder _sb;

        /// <summary>
        /// Creates the internal string builder (log constructor).
        /// </summary>
        public FileLogFormatter()
        {
            // The buffer and the saved cultures are per-instance state, so calls on one instance
            // must not overlap.
            _sb = new StringBuilder(64);
        }

        /// <summary>
        /// Constructs a formatted Log instance from a passed in message and verbosity. Uses internal StringBuilder object.
        /// Formatted log contains message passed in prefixed by verbosity and current date time if opted for and followed
        /// by a new line if such option was specified.
        /// </summary>
        /// <param name="text">A message to format into Log</param>
        /// <param name="verbosity">Log importance level</param>
        /// <param name="newLine">Indicates whether should be followed by a new line</param>
        /// <returns>A formatted log ready to be logged/written to particular log sink</returns>
        public ILog GetLog(string text, Verbosity verbosity, bool newLine)
        {
            // Saving must come before the swap. Otherwise the restore below would put back cs-CZ
            // instead of the caller's cultures.
            SaveCurrentThreadCulture(Thread.CurrentThread);
            // Both cultures become cs-CZ, so the timestamp format is the same on every machine.
            SwapCurrentThreadCulture(Thread.CurrentThread, _invariantCulture, _invariantCulture);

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

            var formattedLog = new Log(_sb.ToString(), verbosity);
            _sb.Clear();

            // This puts back the cultures saved above, so the caller's thread leaves with the
            // settings it came in with.
            SwapCurrentThreadCulture(Thread.CurrentThread, _cultureToSwitchBackTo, _cultureUIToSwitchBackTo);

            return formattedLog;
        }

        /// <summary>
        /// Constructs a formatted Log instance from a passed in message, Exception and verbosity. Uses internal StringBuilder object.
        /// Formatted log contains the message followed by the exception type and message, prefixed by verbosity and
        /// current date time if opted for and followed by a new line if such option was specified.
        /// </summary>
        /// <param name="text">A text message to format into Log</param>
        /// <param name="exc">Exception that occurred and should be logged</param>
        /// <param name="verbosity">Log importance level</param>
        /// <param name="newLine">Indicates whether should be followed by a new line</param>
        /// <returns>A formatted log ready to be logged/written to particular log sink</returns>
        public ILog GetLog(string text, Exception exc, Verbosity verbosity, bool newLine)
        {
            SaveCurrentThreadCulture(Thread.CurrentThread);
            SwapCurrentThreadCulture(Thread.CurrentThread, _invariantCulture, _invariantCulture);

            // exc must not be null. This line runs after the swap above.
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

            SwapCurrentThreadCulture(Thread.CurrentThread, _cultureToSwitchBackTo, _cultureUIToSwitchBackTo);

            return formattedLog;
        }

        /// <summary>
        /// Constructs a formatted verbosity prefix, that contains passed in verbosity (log importance level) padded to 10 characters
        /// </summary>
        /// <param name="verbosity">Log importance level</param>
        /// <returns>A string that represents formatted verbosity prefix</returns>
        public string GetVerbosityPrefix(Verbosity verbosity)
        {
            // Padding to 10 aligns the message column, e.g. "[INFO] " (7 chars) gets 3 spaces and
            // "[ERROR] " (8) gets 2. "[SUCCESS] " and "[WARNING] " are already 10. Unlisted values
            // return an empty, unpadded prefix.
            switch (verbosity)
            {
                case Verbosity.Debug:
                    return "[DEBUG] ".PadRight(10);
                case Verbosity.Minimal:
                case Verbosity.Normal:
                    return "[INFO] ".PadRight(10);
                case Verbosity.Success:
                    return "[SUCCESS] ".PadRight(10);
                case Verbosity.Warning:
                    return "[WARNING] ".PadRight(10);
                case Verbosity.Error:
                    return "[ERROR] ".PadRight(10);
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
            // This runs while cs-CZ is active, so the time uses a 24-hour clock, e.g. "[14:05:09]
            // ".
            return $"[{time.ToLongTimeString()}] ";
        }

        /// <summary>
        /// Swaps the Thread Culture and Thread CultureUI with the given cultures
        /// </summary>
        /// <param name="currentThread">current thread requiring the culture to be changed</param>
        /// <param name="swapTo">Culture which will replace current Thread culture</param>
        /// <param name="swapToUI">UI Culture which will replace current Thread UI Culture</param>
        public void SwapCurrentThreadCulture(Thread currentThread, CultureInfo swapTo, CultureInfo swapToUI)
        {
            // Both the formatting culture and the UI culture are replaced, and both are restored
            // from the saved pair.
            currentThread.CurrentCulture = swapTo;
            currentThread.CurrentUICulture = swapToUI;
        }

        /// <summary>
        /// Save the Thread values of CurrentCulture and CurrentUICulture to be able to switch it back during formatting process.
        /// </summary>
        /// <param name="currentThread">current thread requiring the culture to be changed</param>
        public void SaveCurrentThreadCulture(Thread currentThread)
        {
            // Each call overwrites the saved pair, so saves do not nest. A second save before the
            // restore loses the first pair.
            _cultureToSwitchBackTo = currentThread.CurrentCulture;
            _cultureUIToSwitchBackTo = currentThread.CurrentUICulture;
        }
    }
}
