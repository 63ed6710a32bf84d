/*
 * Builds Log entries for on-screen display by putting an optional verbosity tag and then an
 * optional time tag before the text. LogPrefix is a flag set checked once for each tag. Both
 * GetLog overloads share one StringBuilder that is emptied after each entry, so it holds nothing
 * between calls.
 */
using System;
using System.Text;

namespace IXNEREN.Share.Logging {
    public class GuiLogFormatter : ILogFormatter {
        public LogPrefix LogPrefix { get; set; }
        private readonly StringBuilder _sb;

        public GuiLogFormatter() {
            // Defaults to no prefix; GuiSink replaces this with Verbosity.
            LogPrefix = IXNEREN.Share.Logging.LogPrefix.None;
            _sb = new StringBuilder(64);
        }

        /// <summary>
        /// Example: with LogPrefix set to Verbosity, verbosity Warning, text "Disk low" and newLine
        /// true, the result is "[WARNING] Disk low" followed by a newline.
        /// </summary>
        public ILog GetLog(string text, Verbosity verbosity, bool newLine) {
            if( LogPrefix.HasFlag(LogPrefix.Verbosity) ) {
                _sb.Append(GetVerbosityPrefix(verbosity));
            }
            if( LogPrefix.HasFlag(LogPrefix.Timestamp) ) {
                _sb.Append(GetTimestampPrefix(DateTime.Now));
            }
            if( newLine ) {
                _sb.AppendLine(text);
            }
            else {
                _sb.Append(text);
            }
            var log = new Log(_sb.ToString(), verbosity);
            _sb.Clear();
            return log;
        }

        public ILog GetLog(string text, Exception exc, Verbosity verbosity, bool newLine) {
            // Adds the exception's short type name and its message, for example " | Exception:
            // IOException -> " and then the message; the stack trace is left out.
            string exception = " | Exception: " + exc.GetType().Name + " -> " + exc.Message;
            if( LogPrefix.HasFlag(LogPrefix.Verbosity) ) {
                _sb.Append(GetVerbosityPrefix(verbosity));
            }
            if( LogPrefix.HasFlag(LogPrefix.Timestamp) ) {
                _sb.Append(GetTimestampPrefix(DateTime.Now));
            }
            if( newLine ) {
                _sb.Append(text);
                _sb.AppendLine(exception);
            }
            else {
                _sb.Append(text);
                _sb.Append(exception);
            }
            var log = new Log(_sb.ToString(), verbosity);
            _sb.Clear();
            return log;
        }

        /// <summary>
        /// Minimal and Normal share the INFO tag, and any other value, such as None, gets no tag.
        /// </summary>
        public string GetVerbosityPrefix(Verbosity verbosity) {
            switch( verbosity ) {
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

        public string GetTimestampPrefix(DateTime time) {
            // Uses the current thread culture's long time pattern.
            return "[" + time.ToLongTimeString() + "] ";
        }
    }
}
