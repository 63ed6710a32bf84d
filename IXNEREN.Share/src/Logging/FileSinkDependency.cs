/*
 * Carries the directory, file-name prefix and extension that FileSink reads once in
 * SetSinkDependency; the values cannot change after construction.
 */
namespace IXNEREN.Share.Logging {
    public class FileSinkDependency : ISinkDependency {
        public string LogDirPath { get; private set; }
        public string LogFilePrefix { get; private set; }
        public string LogFileExtension { get; private set; }

        public FileSinkDependency(string logDirPath, string logFilePrefix, string logFileExtension) {
            LogDirPath = logDirPath;
            LogFilePrefix = logFilePrefix;
            LogFileExtension = logFileExtension;
        }
    }
}
