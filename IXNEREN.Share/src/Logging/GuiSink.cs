/*
 * Shows log entries in a WPF TextBlock as bold Consolas runs colored by verbosity, and scrolls the
 * ScrollViewer to the end. AddLog queues entries under a lock. Flush and Close post work to the
 * Application's dispatcher, and that work writes each queued entry as a Run and then drains the
 * queue. SetSinkDependency must supply the TextBlock, ScrollViewer and Application before Write,
 * Flush or Close is called.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace IXNEREN.Share.Logging {
    public class GuiSink : ILoggerSink {
        public SinkFlushType FlushType { get; set; }
        public TimeSpan FlushPeriod { get; set; }
        public bool IsInitialized { get; private set; }
        public ILogFormatter Formatter { get; }
        /// <summary>
        /// Returns a snapshot copy, so changes to it do not affect the queue.
        /// </summary>
        public List<ILog> Logs { get { return _logsConcurrent.ToList(); } }

        private readonly ConcurrentQueue<ILog> _logsConcurrent;
        private TextBlock _outputBlock;
        private ScrollViewer _scroller;
        private Application _app;
        private readonly object _sinkLock;
        /// <summary>
        /// Read and set only inside dispatcher actions, so only the dispatcher thread touches it.
        /// </summary>
        private bool _isClosing;

        public GuiSink() {
            _logsConcurrent = new ConcurrentQueue<ILog>();
            Formatter = new GuiLogFormatter() { LogPrefix = LogPrefix.Verbosity };
            IsInitialized = false;
            _sinkLock = new object();
            _isClosing = false;
        }

        /// <summary>
        /// The Run is built on the calling thread, which is the dispatcher thread when called from
        /// Flush or Close; adding it to the block is posted to the dispatcher again.
        /// </summary>
        public void Write(ILog log) {
            var run = CreateRunFromLog(log);
            _app.Dispatcher.BeginInvoke(new Action(() => {
                _outputBlock.Inlines.Add(run);
                // Keeps the block small: the add that brings the count to 100 clears every run,
                // including the one just added.
                if( _outputBlock.Inlines.Count >= 100 ) {
                    _outputBlock.Inlines.Clear();
                }
            }));
        }

        public void AddLog(ILog log) {
            lock( _sinkLock ) {
                _logsConcurrent.Enqueue(log);
            }
        }

        public void Flush() {
            _app.Dispatcher.BeginInvoke(new Action(() => {
                if( _isClosing ) return;
                // Holding the lock across writing and draining stops AddLog from enqueueing in
                // between, so the drain removes only entries already written.
                lock( _sinkLock ) {
                    foreach( var log in _logsConcurrent ) {
                        Write(log);
                    }
                    while( _logsConcurrent.TryDequeue(out _) || _logsConcurrent.Count != 0 ) ;
                    _scroller.ScrollToEnd();
                }
            }));
        }

        /// <summary>
        /// Writes the remaining entries and marks the sink as closing, so Flush actions queued
        /// later on the dispatcher do nothing.
        /// </summary>
        public void Close() {
            _app.Dispatcher.BeginInvoke(new Action(() => {
                lock( _sinkLock ) {
                    _isClosing = true;
                    foreach( var log in _logsConcurrent ) {
                        Write(log);
                    }
                    while( _logsConcurrent.TryDequeue(out _) || _logsConcurrent.Count != 0 ) ;
                }
            }));
        }

        private Run CreateRunFromLog(ILog log) {
            return new Run(log.LogText) {
                Foreground = GetBrushColorFromVerbosity(log.LogVerbosity),
                FontSize = 14,
                FontFamily = new FontFamily("Consolas"),
                FontStyle = FontStyles.Normal,
                FontWeight = FontWeights.Bold,
                Cursor = Cursors.IBeam
            };
        }

        private SolidColorBrush GetBrushColorFromVerbosity(Verbosity verbosity) {
            switch( verbosity ) {
                case Verbosity.Debug:
                    return Brushes.CornflowerBlue;

                case Verbosity.Minimal:
                case Verbosity.Normal:
                    return Brushes.Gainsboro;

                case Verbosity.Success:
                    return Brushes.LimeGreen;

                case Verbosity.Warning:
                    return Brushes.Orange;

                case Verbosity.Error:
                    return Brushes.OrangeRed;

                default:
                    // Unknown verbosity values are shown in hot pink.
                    return Brushes.HotPink;
            }
        }

        /// <summary>
        /// Only a GuiSinkDependency initializes the sink, and its values are taken as given without
        /// null checks.
        /// </summary>
        public void SetSinkDependency<T>(T dependency) where T : ISinkDependency {
            var dep = dependency as GuiSinkDependency;
            if( dep != null ) {
                _outputBlock = dep.OutputBlock;
                _scroller = dep.Scroller;
                _app = dep.Application;
                IsInitialized = true;
            }
        }
    }
}
