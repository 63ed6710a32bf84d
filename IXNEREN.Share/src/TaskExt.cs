using System.Threading;
using System.Threading.Tasks;

namespace IXNEREN.Share
{
    public static class TaskExt
    {
        public static Task Delay(int millisecondsDelay)
        {
            TaskCompletionSource<bool>? tcs = null;
            Timer? timer = null; // Declare as nullable
            // One-shot timer (period -1) that completes the task once and then disposes itself.
            timer = new Timer(_ =>
            {
                tcs!.SetResult(true);
                timer!.Dispose(); // Use null-forgiving operator
            }, null, Timeout.Infinite, Timeout.Infinite);
            // The task holds the timer as its state so the timer stays reachable while the task is.
            tcs = new TaskCompletionSource<bool>(timer);
            timer.Change(millisecondsDelay, -1);

            return tcs.Task;
        }
    }
}
