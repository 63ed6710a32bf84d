/*
 * Watches a given thread for hangs by timing how long its Dispatcher takes to run an empty work
 * item, and writes the result into the main window's title. Run starts a background loop and Pause
 * cancels it. Each Run starts hangCount at zero and hands the loop the current
 * CancellationTokenSource, which Pause cancels and then replaces for the next run.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace IXNEREN.Simuland4.Utils {
    public class ThreadMonitorCustom {
        private readonly Thread _thread;
        private readonly int _pollingFrequency;
        private readonly int _delayThreshold;
        private readonly int _stackTraceIterations;

        /// <summary>
        /// Because this flag is static, a Run on any instance after a Run on another instance calls
        /// Pause on itself instead of starting.
        /// </summary>
        private static bool _wasStarted;

        private CancellationTokenSource _cts;
        private Task _task;

        public ThreadMonitorCustom(
            Thread thread,
            int pollingFrequency = 500,
            int delayThreshold = 100,
            int stackTraceIterations = 4
            ) {
            _thread = thread;
            _pollingFrequency = pollingFrequency;
            _delayThreshold = delayThreshold;
            _stackTraceIterations = stackTraceIterations;

            _cts = new CancellationTokenSource();
        }

        public void Run() {
            if ( _wasStarted ) {
                Pause();
                return;
            }

            _task = Task.Factory.StartNew(
                action: () => HangChecker( _cts, hangCount: 0 ),
                cancellationToken: _cts.Token
                );

            _wasStarted = true;
        }

        public void Pause() {
            // The running loop holds this same instance as its parameter, so cancelling it before
            // swapping in a fresh one is what stops that loop.
            _cts.Cancel(); // Cancel() using this instance, because of CancellationTokenSource exception
            _cts = new CancellationTokenSource();

            App_Global.ResetTitleMonitorStats();

            _wasStarted = false;
        }

        private void HangChecker( CancellationTokenSource cts, int hangCount ) {
            Dispatcher dispatcher;
            DispatcherOperation operation;

            do {
                if ( cts.IsCancellationRequested ) {
                    return;
                }

                Thread.Sleep( _pollingFrequency );

                if ( cts.IsCancellationRequested ) {
                    return;
                }

                dispatcher = Dispatcher.FromThread( _thread );

                // The probe is queued at the default Normal priority, so it stays pending while
                // the thread is busy.
                operation = dispatcher.BeginInvoke( new Action( () => { } ) );

                // With the defaults, the loop sleeps 500 ms, posts the probe, then checks it at
                // about 100, 200, 300 and 400 ms. Each check that finds the probe still pending
                // counts one hang.
                for ( int i = 0; i < _stackTraceIterations; i++ ) {
                    if ( cts.IsCancellationRequested ) {
                        return;
                    }

                    Thread.Sleep( _delayThreshold );
                    if ( operation.Status != DispatcherOperationStatus.Completed ) {
                        // Invoke waits until the thread runs the delegate at Send priority, so
                        // while the thread is busy this checker blocks here as well.
                        dispatcher.Invoke( () => {
                            // Cancellation is checked again because Pause may have run while the
                            // checker waited for the thread.
                            if ( cts.IsCancellationRequested ) {
                                return;
                            }
                            if ( Application.Current is null ) {
                                return;
                            }
                            if ( Application.Current.MainWindow is null ) {
                                return;
                            }
                            if ( cts.IsCancellationRequested ) {
                                return;
                            }
                            Application.Current.MainWindow.Title = "!!!!!!----- GUI THREAD IS HANGING -----!!!!!!";
                        },
                            DispatcherPriority.Send );
                        hangCount++;
                    } else {
                        dispatcher.Invoke( () => {
                            if ( cts.IsCancellationRequested ) {
                                return;
                            }
                            if ( Application.Current is null ) {
                                return;
                            }
                            if ( Application.Current.MainWindow is null ) {
                                return;
                            }
                            if ( cts.IsCancellationRequested ) {
                                return;
                            }
                            Application.Current.MainWindow.Title = $"//////----- OK (HANG COUNT = <{hangCount}>)-----\\\\\\\\\\\\\\\\\\";
                        },
                            DispatcherPriority.Send );
                        // Once the probe has completed, the next poll cycle starts.
                        break;
                    }
                }
            }
            while ( operation.Status != DispatcherOperationStatus.Completed || !cts.IsCancellationRequested );
        }
    }
}
