/*
 * Binds a logger sink to a timer that calls the sink's Flush at the sink's own flush period.
 */
namespace IXNEREN.Share.Logging
{
    public class TimedSink : ITimedSink
    {
        public ILoggerSink Sink { get; private set; }

        public ITimer Timer { get; private set; }

        public TimedSink(ILoggerSink sink, TimerThreadingType timerType)
        {
            Sink = sink;
            Timer = CreateTimer(sink, timerType);
        }

        private ITimer CreateTimer(ILoggerSink sink, TimerThreadingType timerType)
        {
            switch (timerType)
            {
                case TimerThreadingType.System:
                    return new SystemTimer(DoCallback, sink.FlushPeriod);
                case TimerThreadingType.Dispatcher:
                    return new DispatcherTimerWrapper(DoCallback, sink.FlushPeriod);
               
                // Timer is null for None and for any unlisted value, so callers must skip timer
                // calls for such sinks.
                case TimerThreadingType.None:
                default:
                    return null;
            }
        }

        /// <summary>
        /// The timer's state argument is unused, and each tick just flushes the sink.
        /// </summary>
        public void DoCallback(object d)
        {
            Sink.Flush();
        }
    }
}
