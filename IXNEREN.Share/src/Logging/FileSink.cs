/*
 * Collects log entries in a list and writes them to one log file per day in a configured
 * directory, with start and finish banners around each session. SetSinkDependency must run first,
 * because it opens or creates the day's file and the StreamWriter that Write, Flush and Close use.
 * AddLog only buffers entries. Flush writes the buffer through Write, flushes both streams and
 * empties the buffer, while Close drops the buffer, appends the finish banner and disposes the
 * streams. Flush and banner work run with the thread culture set to cs-CZ, then switch back using
 * two saved-culture fields that each of these methods overwrites.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace IXNEREN.Share.Logging {
    /// <summary>
    /// Buffers logs in a plain list and writes them to one daily file; AddLog, Flush and Close
    /// hold a lock.
    /// </summary>
    public class FileSink : ILoggerSink {
        /// <summary>
        /// The sink never reads these two properties; Logger sets them in AddSink and uses them to
        /// decide when to call Flush.
        /// </summary>
        public SinkFlushType FlushType { get; set; }
        public TimeSpan FlushPeriod { get; set; }
        /// <summary>
        /// True only after SetSinkDependency opened the file without an exception; otherwise
        /// Logger.ValidateSinks rejects the sink.
        /// </summary>
        public bool IsInitialized { get; private set; }
        public ILogFormatter Formatter { get; }
        /// <summary>
        /// Returns the live buffer itself, not a copy.
        /// </summary>
        public List<ILog> Logs { get { return _logs; } }

        private readonly List<ILog> _logs;
        private string _logDirPath;
        private string _logFilePrefix;
        private string _logFileExtension;
        private string _currentLogFilePath;
        private FileStream _fs;
        private StreamWriter _sw;
        private readonly object _sinkLock;
        /// <summary>
        /// Set by Close so that later Flush calls return before touching the disposed streams.
        /// </summary>
        private bool _isClosing;
        /// <summary>
        /// Fixed culture that all file writes run under, so the DateTime text in the banners has
        /// one format whatever the caller's culture is.
        /// </summary>
        private readonly CultureInfo _invariantCulture = new CultureInfo("cs-CZ");
        /// <summary>
        /// Caller cultures captured by SaveCurrentThreadCulture; every method shares them, so a
        /// nested save overwrites what an outer save stored.
        /// </summary>
        private CultureInfo _cultureToSwitchBackTo, _cultureUIToSwitchBackTo;

        public FileSink() {
            _logs = new List<ILog>();
            _logDirPath = string.Empty;
            _currentLogFilePath = string.Empty;
            _logFileExtension = string.Empty;
            Formatter = new FileLogFormatter() { LogPrefix = LogPrefix.Timestamp };
            _fs = null;
            _sw = null;
            IsInitialized = false;
            _sinkLock = new object();
            _isClosing = false;
        }

        /// <summary>
        /// Writes straight to the StreamWriter without locking or flushing, and needs
        /// SetSinkDependency to have created _sw.
        /// </summary>
        public void Write(ILog log) {
            _sw.Write(log.LogText);
        }

        /// <summary>
        /// Only buffers the entry; nothing reaches the file until Flush runs.
        /// </summary>
        public void AddLog(ILog log) {
            lock( _sinkLock ) {
                _logs.Add(log);
            }
        }

        public void Flush() {
            lock( _sinkLock ) {
                // After Close the streams are disposed, so flushing must stop here.
                if( _isClosing ) return;
                SaveCurrentThreadCulture(Thread.CurrentThread);
                SwapCurrentThreadCulture(Thread.CurrentThread, _invariantCulture, _invariantCulture);
                foreach( var log in _logs ) {
                    Write(log);
                }
                // The StreamWriter is flushed first so its buffered text reaches the FileStream,
                // and then the FileStream is flushed to disk.
                _sw.Flush();
                _fs.Flush();
                // The buffer is cleared only after every write succeeded; if a write throws, the
                // entries stay buffered.
                _logs.Clear();
                SwapCurrentThreadCulture(Thread.CurrentThread, _cultureToSwitchBackTo, _cultureUIToSwitchBackTo);
            }
        }

        public void Close() {
            lock( _sinkLock ) {
                SaveCurrentThreadCulture(Thread.CurrentThread);
                // Copied to locals because WriteLogEndText saves the culture again while cs-CZ is
                // active, so restoring from the fields would leave the caller on cs-CZ.
                CultureInfo callerCulture = _cultureToSwitchBackTo, callerUICulture = _cultureUIToSwitchBackTo;
                SwapCurrentThreadCulture(Thread.CurrentThread, _invariantCulture, _invariantCulture);
                _isClosing = true;
                // Pending entries are dropped, not written; Logger.Close flushes first when asked
                // to.
                _logs.Clear();
                // Flushed before the banner because LastLogEndsWithNewLine reads the file from
                // disk and would miss text still held in the writer.
                _sw.Flush();
                _fs.Flush();
                WriteLogEndText();
                _sw.Flush();
                _fs.Flush();
                _sw.Dispose();
                _fs.Dispose();
                SwapCurrentThreadCulture(Thread.CurrentThread, callerCulture, callerUICulture);
            }
        }

        /// <summary>
        /// Accepts only a FileSinkDependency; any other dependency leaves the sink uninitialized.
        /// </summary>
        public void SetSinkDependency<T>(T dependency) where T : ISinkDependency {
            var dep = dependency as FileSinkDependency;
            if( dep != null ) {
                _logDirPath = dep.LogDirPath;
                _logFilePrefix = dep.LogFilePrefix;
                _logFileExtension = dep.LogFileExtension;
                try {
                    LogFileInitialization();
                } catch( Exception ) {
                    return;
                }
                IsInitialized = true;
            }
        }

        /// <summary>
        /// The order matters: the stream must exist before the writer, and the writer before the
        /// start banner.
        /// </summary>
        private void LogFileInitialization() {
            if( !Directory.Exists(_logDirPath) ) {
                Directory.CreateDirectory(_logDirPath);
            }
            List<FileInfo> logFiles = GatherLogFiles();
            _fs = ResolveLogFileCreation(logFiles);
            _sw = new StreamWriter(_fs);
            WriteLogInitText();
        }

        private List<FileInfo> GatherLogFiles() {
            List<FileInfo> logFiles = new List<FileInfo>();
            foreach( string file in Directory.GetFiles(_logDirPath) ) {
                // Tests the full path string, so the prefix may match anywhere in it, including
                // the directory part; the extension is compared without its dot.
                if( file.Contains(_logFilePrefix) && file.EndsWith(_logFileExtension) ) {
                    logFiles.Add(new FileInfo(file));
                }
            }
            return logFiles;
        }

        private FileStream ResolveLogFileCreation(List<FileInfo> logFiles) {
            // The first file in directory order whose creation date is today is used.
            FileInfo createdToday = logFiles.Where(WasFileCreatedToday).FirstOrDefault();
            bool createNew;
            string path;
            if( createdToday != null ) {
                createNew = false;
                path = createdToday.FullName;
            }
            else {
                createNew = true;
                path = CreateLogFilePath();
            }
            _currentLogFilePath = path;
            if( createNew ) {
                // CreateNew throws if a file with this name already exists, for example one named
                // for today but with an older creation time; FileShare.Read lets
                // LastLogEndsWithNewLine open the file for reading.
                return new FileStream(_currentLogFilePath, FileMode.CreateNew, FileAccess.Write, FileShare.Read);
            }
            return new FileStream(_currentLogFilePath, FileMode.Append, FileAccess.Write, FileShare.Read);
        }

        private string CreateLogFilePath() {
            DateTime dtNow = DateTime.Now;
            // Month and day are zero-padded, so with prefix "Rolling." and extension "log", month
            // 3 gives a name like Rolling.YYYY-03-DD.log.
            return Path.Combine(_logDirPath, $"{_logFilePrefix}{dtNow.Year}-{dtNow.Month.ToString().PadLeft(2, '0')}-{dtNow.Day.ToString().PadLeft(2, '0')}.{_logFileExtension}");
        }

        private void WriteLogInitText() {
            SaveCurrentThreadCulture(Thread.CurrentThread);
            SwapCurrentThreadCulture(Thread.CurrentThread, _invariantCulture, _invariantCulture);
            // DateTime.Now is formatted by the cs-CZ culture set just above.
            string text = $"Logging initialized - [{DateTime.Now}]";
            // Starts the banner on a fresh line when the file's last entry did not end with a
            // newline.
            if( !LastLogEndsWithNewLine() ) {
                _sw.WriteLine();
            }
            // The dash lines are as long as the banner text.
            _sw.WriteLine(new string('-', text.Length));
            _sw.WriteLine(text);
            _sw.WriteLine(new string('-', text.Length));
            SwapCurrentThreadCulture(Thread.CurrentThread, _cultureToSwitchBackTo, _cultureUIToSwitchBackTo);
        }

        private void WriteLogEndText() {
            SaveCurrentThreadCulture(Thread.CurrentThread);
            SwapCurrentThreadCulture(Thread.CurrentThread, _invariantCulture, _invariantCulture);
            string text = $"Logging finished - [{DateTime.Now}]";
            if( !LastLogEndsWithNewLine() ) {
                _sw.WriteLine();
            }
            _sw.WriteLine(new string('-', text.Length));
            _sw.WriteLine(text);
            _sw.WriteLine(new string('-', text.Length));
            SwapCurrentThreadCulture(Thread.CurrentThread, _cultureToSwitchBackTo, _cultureUIToSwitchBackTo);
        }

        /// <summary>
        /// Writes an Error entry titled Application Crash with the exception, formatted by
        /// Formatter, and leaves it in the writer's buffer for a later flush.
        /// </summary>
        public void WriteAppCrashLogEndText(Exception exc) {
            SaveCurrentThreadCulture(Thread.CurrentThread);
            SwapCurrentThreadCulture(Thread.CurrentThread, _invariantCulture, _invariantCulture);
            ILog log = Formatter.GetLog("Application Crash", exc, Verbosity.Error, true);
            if( !LastLogEndsWithNewLine() ) {
                _sw.WriteLine();
            }
            Write(log);
        }

        /// <summary>
        /// Reads only the last Environment.NewLine.Length bytes from disk through a separate read
        /// handle, and treats shorter files as ending in a newline. With "\r\n", a file ending
        /// "done\r\n" returns true and one ending "done" returns false.
        /// </summary>
        private bool LastLogEndsWithNewLine() {
            using( FileStream fs = new FileStream(_currentLogFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite) ) {
                if( fs.Length < Environment.NewLine.Length ) {
                    return true;
                }
                fs.Seek(-Environment.NewLine.Length, SeekOrigin.End);
                int length = Environment.NewLine.Length;
                var lastChars = new byte[length];
                int count = fs.Read(lastChars, 0, length);
                string read = Encoding.UTF8.GetString(lastChars, 0, count);
                return read.Equals(Environment.NewLine);
            }
        }

        /// <summary>
        /// Compares only the local calendar date and ignores the time of day.
        /// </summary>
        private bool WasFileCreatedToday(FileInfo fi) {
            DateTime creationTime = fi.CreationTime;
            DateTime now = DateTime.Now;
            return creationTime.Day == now.Day && creationTime.Month == now.Month && creationTime.Year == now.Year;
        }

        public void SaveCurrentThreadCulture(Thread currentThread) {
            _cultureToSwitchBackTo = currentThread.CurrentCulture;
            _cultureUIToSwitchBackTo = currentThread.CurrentUICulture;
        }

        public void SwapCurrentThreadCulture(Thread currentThread, CultureInfo swapTo, CultureInfo swapToUI) {
            currentThread.CurrentCulture = swapTo;
            currentThread.CurrentUICulture = swapToUI;
        }
    }
}
