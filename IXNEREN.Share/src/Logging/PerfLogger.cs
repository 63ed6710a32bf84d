/*
 * Times named code sections and writes BEGIN and END lines, with memory and thread counts, to a
 * file logger when built with PERF_LOG. BeginPerfLog takes a stopwatch from a pooled queue,
 * records it in a running map keyed by the id's hash code, and starts it. EndPerfLog looks the
 * stopwatch up by the same hash, stops it, returns it to the pool, logs the elapsed time and
 * clears it. A single lock guards the pool, the map and the counters, so Begin and End may come
 * from different threads. The pool starts with 8 stopwatches and grows to at most 32 in total.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows;
using System.Collections.Generic;

namespace IXNEREN.Share.Logging
{
    public class PerfLogger
    {
        public string PerfLogDirPath => _perfLogPath;
        /// <summary>
        /// Stays null until CreateInstance runs, because the constructor is private.
        /// </summary>
        public static PerfLogger Instance => _instance;
        
        private const string PERF_LOG_DIR_NAME = "logs";
        private readonly string _perfLogPath = "";
        
        private readonly Logger _logger;
        /// <summary>
        /// Cached for thread counts, and GetThreadUsedCount refreshes it before each read.
        /// </summary>
        private readonly Process _process;

        private readonly object _lock = new object();

        private const string LOG_FORMAT_START = "{0} <{1}> -> \"{2}\" : <{3}()> | Mem: {4} MB | Threads: {5}";

        private const string LOG_FORMAT_END =
            "{0}   <{1}> -> \"{2}\" : <{3}()> | Mem: {5} MB | Threads: {6} | ThreadName: '{7}' | Exec: {4} (ss:ms)";

        /// <summary>
        /// Idle stopwatches ready for reuse. Running ones are taken out of it and live only in
        /// _runningPerfLogs.
        /// </summary>
        private readonly Queue<StopwatchWrapper> _stopwatchBuffer;
        /// <summary>
        /// Running measurements keyed by the hash code of their id string, so a Begin for an id
        /// that is already running is ignored until its End.
        /// </summary>
        private readonly Dictionary<int, StopwatchWrapper> _runningPerfLogs;

        /// <summary>
        /// Upper bound on stopwatches ever created, pooled plus running. A Begin beyond it is
        /// dropped without logging.
        /// </summary>
        private const int MAX_STOPWATCH_COUNT = 32;
        private const int START_STOPWATCH_COUNT = 8;

        private const string LOG_TEXT_EMPTY = "EMPTY";

        /// <summary>
        /// Total stopwatches created so far. It starts at 8 and only grows, by one for each Begin
        /// that finds the queue empty.
        /// </summary>
        private int _currentStopwatchCount;
        /// <summary>
        /// Incremented before each use, so the first measurement is numbered 1. Pooled stopwatches
        /// at rest hold 0.
        /// </summary>
        private int _currentMeasurementId = 0;

        #region Stopwatch helper class

        /// <summary>
        /// A stopwatch plus the id and measurement number it currently serves. Instances are
        /// recycled, so Reset clears all three.
        /// </summary>
        private class StopwatchWrapper
        {
            public string Id { get; set; }
            public int IdHash => Id.GetHashCode();

            public int MeasurementId { get; set; }

            private readonly Stopwatch _stopwatch;

            public StopwatchWrapper(string id, int measurementId)
            {
                Id = id;
                _stopwatch = new Stopwatch();
                MeasurementId = measurementId;
            }

            public string GetElapsedTimeString()
            {
                // For example, 1234 ms gives "1:234" and 1005 ms gives "1:5", because milliseconds
                // are not zero-padded.
                var seconds = (int)(_stopwatch.ElapsedMilliseconds / 1000);
                var milliseconds = (int)(_stopwatch.ElapsedMilliseconds % 1000);

                return $"{seconds}:{milliseconds}";
            }

            public TimeSpan GetElapsedTime()
            {
                return _stopwatch.Elapsed;
            }

            public long GetElapsedTimeMilliseconds()
            {
                return _stopwatch.ElapsedMilliseconds;
            }

            public long GetElapsedTicks()
            {
                return _stopwatch.ElapsedTicks;
            }

            public void Start()
            {
                _stopwatch.Start();
            }

            public void Restart()
            {
                _stopwatch.Restart();
            }

            public void Reset()
            {
                Id = string.Empty;
                MeasurementId = 0;

                _stopwatch.Reset();
            }

            public void Stop()
            {
                _stopwatch.Stop();
            }
        }

        #endregion

        #region constructors

        private PerfLogger()
        {
            // Logs go to a logs folder under the user's roaming application data folder.
            _perfLogPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Rensatix.v4", PERF_LOG_DIR_NAME);

            _logger = LoggerExt.CreateFileLogger(_perfLogPath);

            if (_logger == null)
            {
                throw new ArgumentNullException("Logger is not initialized");
            }

            _process = Process.GetCurrentProcess();

            _stopwatchBuffer = new Queue<StopwatchWrapper>(START_STOPWATCH_COUNT);
            InitStopwatchBuffer(START_STOPWATCH_COUNT);

            _runningPerfLogs = new Dictionary<int, StopwatchWrapper>(START_STOPWATCH_COUNT);
            // Equals START_STOPWATCH_COUNT here, since the queue holds exactly the stopwatches
            // just created.
            _currentStopwatchCount = _stopwatchBuffer.Count;
        }

        #endregion

        private static PerfLogger _instance;

        /// <summary>
        /// Calls to this method, as to BeginPerfLog and EndPerfLog, are removed at compile time
        /// unless PERF_LOG is defined in the calling code.
        /// </summary>
        [Conditional("PERF_LOG")]
        public static void CreateInstance()
        {
            if (_instance == null)
            {
                _instance = new PerfLogger();
            }
        }

        [Conditional("PERF_LOG")]
        public void BeginPerfLog(string location, string id, string message = null)
        {
            lock (_lock)
            {
                // Both checks are needed. A running id would collide in the map, and without a
                // free or creatable stopwatch GetOrAddStopwatch would throw.
                if (!_runningPerfLogs.ContainsKey(id.GetHashCode()) && HasFreeStopwatch())
                {
                    var stopwatch = GetOrAddStopwatch(id);

                    WriteLogStart("BEGIN", GetMeasurementIdString(stopwatch), message, location, GetMemUsedMB(), GetThreadUsedCount());

                    _runningPerfLogs.Add(stopwatch.IdHash, stopwatch);
                    
                    // Started only after the BEGIN line is written, so logging time is not counted
                    // in the measurement.
                    stopwatch.Start();
                }
            }
        }

        [Conditional("PERF_LOG")]
        public void EndPerfLog(string location, string id, string message = null)
        {
            lock (_lock)
            {
                // An End with no matching running Begin, including one dropped at the cap, writes
                // nothing.
                if (_runningPerfLogs.TryGetValue(id.GetHashCode(), out var stopwatch))
                {
                    stopwatch.Stop();

                    // Must come before Reset, which empties Id. Removal from the running map uses
                    // IdHash, and the hash of an empty id would not find the entry.
                    ReturnStopwatchToQueue(stopwatch);

                    WriteLogEnd("END", GetMeasurementIdString(stopwatch), message, location, GetExecTime(stopwatch), GetMemUsedMB(), GetThreadUsedCount(), GetThreadName());

                    // Cleared last because the END line still reads the measurement number and
                    // elapsed time. Reset also zeroes the stopwatch for its next use.
                    stopwatch.Reset();
                }
            }
        }

        #region LogWrite Func

        public void WriteLogStart(string prefix, string measurementId, string message, string location, string usedMem,
            string usedThreadCount)
        {
            _logger.Log($"{prefix} <{measurementId}> -> \"{message}\" : <{location}()> | Mem: {usedMem} MB | Threads: {usedThreadCount}", Verbosity.Normal, true);
        }

        public void WriteLogEnd(string prefix, string measurementId, string message, string location, string execTime,
            string usedMem, string usedThreadCount, string currThreadname)
        {
            _logger.Log(string.Format(LOG_FORMAT_END,
                prefix, measurementId, message, location, execTime, usedMem, usedThreadCount, currThreadname), Verbosity.Normal, true);
        }
        
        private string GetMeasurementIdString(StopwatchWrapper stopwatch)
        {
            return stopwatch.MeasurementId.ToString();
        }

        /// <summary>
        /// Measures the managed heap only, via GC.GetTotalMemory without forcing a collection,
        /// truncated to whole MB: 5,500,000 bytes gives 5.
        /// </summary>
        private string GetMemUsedMB()
        {
            return string.Format("{0}", GC.GetTotalMemory(false) / 1024L / 1024L);
        }

        private string GetExecTime(StopwatchWrapper stopwatch)
        {
            return stopwatch.GetElapsedTimeString();
        }

        private string GetThreadUsedCount()
        {
            // Process data is a snapshot, so without Refresh the count would stay at its first
            // read.
            _process.Refresh();
            return _process.Threads.Count.ToString();
        }

        private string GetThreadName()
        {
            // An unnamed thread reports "Main Thread" when it is the current WPF application's
            // dispatcher thread, and "NULL" otherwise.
            if (string.IsNullOrWhiteSpace(Thread.CurrentThread.Name))
            {
                if (Thread.CurrentThread == Application.Current.Dispatcher.Thread)
                {
                    return "Main Thread";
                }

                return "NULL";
            }

            return Thread.CurrentThread.Name;
        }

        #endregion

        #region Stopwatch access func
        
        private void InitStopwatchBuffer(int count)
        {
            for (var i = 0; i < count; i++)
            {
                _stopwatchBuffer.Enqueue(new StopwatchWrapper(string.Empty, 0));
            }
        }

        /// <summary>
        /// True when an idle stopwatch waits or one more may be created. With 8 pooled and the cap
        /// at 32, up to 32 measurements can run at once.
        /// </summary>
        private bool HasFreeStopwatch()
        {
            if (_stopwatchBuffer.Count > 0)
            {
                return true;
            }

            if (_currentStopwatchCount + 1 <= MAX_STOPWATCH_COUNT)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reuses a pooled stopwatch first and creates a new one only when the queue is empty. The
        /// caller checks HasFreeStopwatch under the same lock, so the final throw is not reached
        /// from BeginPerfLog.
        /// </summary>
        private StopwatchWrapper GetOrAddStopwatch(string id)
        {
            if (_stopwatchBuffer.Count > 0)
            {
                var stopwatch = _stopwatchBuffer.Dequeue();
                stopwatch.Id = id;
                stopwatch.MeasurementId = ++_currentMeasurementId;
                return stopwatch;
            }
            else
            {
                if (_currentStopwatchCount + 1 <= MAX_STOPWATCH_COUNT)
                {
                    _currentStopwatchCount++;
                    return new StopwatchWrapper(id, ++_currentMeasurementId);
                }
            }

            throw new Exception("This should be unreachable.");
        }

        /// <summary>
        /// The stopwatch goes back into the pool still holding its id. EndPerfLog resets it
        /// afterwards under the same lock.
        /// </summary>
        private void ReturnStopwatchToQueue(StopwatchWrapper stopwatch)
        {
            _runningPerfLogs.Remove(stopwatch.IdHash);
            _stopwatchBuffer.Enqueue(stopwatch);
        }

        #endregion
    }
}
