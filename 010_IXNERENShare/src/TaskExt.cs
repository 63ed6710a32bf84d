using System.Threading;
using System.Threading.Tasks;

namespace IXNEREN.Share
{
    public static class TaskExt
    {
        public static Task Delay(int millisecondsDelay)
        {
            var tcs = new TaskCompletionSource<bool>();
            Timer? timer = null; // Declare as nullable
            // One-shot timer (period -1) that completes the task once and then disposes itself.
            timer = new Timer(_ =>
            {
                tcs.SetResult(true);
                timer!.Dispose(); // Use null-forgiving operator
            }, null, millisecondsDelay, -1);

            return tcs.Task;
        }
    }
}
