/*
 * Pairs a logger sink with the timer that drives its flush callback.
 */
namespace IXNEREN.Share.Logging
{
    public interface ITimedSink
    {
        ILoggerSink Sink { get; }
        ITimer Timer { get; }

        void DoCallback(object state);
    }
}
