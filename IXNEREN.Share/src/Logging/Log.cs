/*
 * Immutable pair of formatted text and verbosity that sinks buffer and write.
 */
namespace IXNEREN.Share.Logging {
    public class Log : ILog {
        public string LogText { get; }
        public Verbosity LogVerbosity { get; }

        public Log(string logText, Verbosity logVerbosity) {
            LogText = logText;
            LogVerbosity = logVerbosity;
        }
    }
}
