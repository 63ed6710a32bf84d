/*
 * Offers a one-call setup of a logger that immediately writes Normal and higher entries to daily
 * files named with the prefix "Rolling." and the extension "log" in the given directory.
 */
using System;
using System.Text;

namespace IXNEREN.Share.Logging {
    public static class LoggerExt {
        private const string LINE_PIPE_VERTICAL = "│";
        private const char LINE_PIPE_HORIZONTAL = '─';
        private const string LINE_PIPE_LEFT_CORNER_TOP = "┌";
        private const string LINE_PIPE_LEFT_CORNER_BOT = "└";
        private const string LINE_PIPE_RIGHT_CORNER_TOP = "┐";
        private const string LINE_PIPE_RIGHT_CORNER_BOT = "┘";
        private static readonly StringBuilder _sb = new StringBuilder();

        public static Logger CreateFileLogger(string logDirPath) {
            try {
                return LoggerConfigurator.Init()
                    .SetSinkDependency<FileSink>(new FileSinkDependency(logDirPath, "Rolling.", "log"))
                    .AddSink<FileSink>(SinkFlushType.Immediate)
                    .SetMinVerbosity(Verbosity.Normal)
                    .Build<Logger>();
            }
            catch( Exception ) {
                // Any setup failure yields null instead of an exception, including a log file that
                // could not be opened, which leaves the sink uninitialized and makes ValidateSinks
                // throw.
                return null;
            }
        }
    }
}
