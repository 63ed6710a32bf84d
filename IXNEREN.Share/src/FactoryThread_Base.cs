/*
 * Runs each Thread_Base object on its own lowest-priority thread and tracks the pairing in a
 * shared observable list. Start replaces any existing entry for the same object, aborting its
 * thread if it is still alive. It then numbers the object from a running counter and launches
 * ThreadOne, which runs the object's loop and removes the entry when the loop ends. Every list
 * change made here happens under a lock on the list itself.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

namespace IXNEREN.Share
{
    public static class FactoryThread_Base
    {
        #region Fields
        /// <summary>
        /// Public shared list that Start and ThreadOne both lock on, so other code that changes it
        /// should lock on the same object.
        /// </summary>
        public static ObservableCollection<ThreadItem_Base> MyItems = new ObservableCollection<ThreadItem_Base>();

        /// <summary>
        /// Counts every Start call, so the first object started gets MyIndex 1 and a restarted
        /// object gets a new, higher index.
        /// </summary>
        private static int TotalCount = 0;
        #endregion

        public static void Start(Thread_Base thNew)
        {
            lock (MyItems)
            {
                ThreadItem_Base itRes;
                itRes = MyItems.Where(w => w.MyThread == thNew).FirstOrDefault();
                if (itRes != null)
                {
                    // Abort old thread
                    if (itRes.WinThread.IsAlive)
                    {
                        itRes.WinThread.Abort();
                    }
                    MyItems.Remove(itRes);
                }

                itRes = new ThreadItem_Base();
                itRes.MyThread = thNew;

                TotalCount++;
                thNew.MyIndex = TotalCount;

                Thread th = new Thread(ThreadOne);
                th.Name = "Ping Thread";
                itRes.WinThread = th;
                th.Priority = ThreadPriority.Lowest;

                MyItems.Add(itRes);
                // The item itself is the thread argument, so ThreadOne can find and remove its own
                // entry.
                itRes.WinThread.Start(itRes);
            }
        }

        private static void ThreadOne(object obj)
        {
            ThreadItem_Base item = (ThreadItem_Base)obj;

            item.MyThread.ExecuteLoop();

            lock (MyItems)
            {
                // A later Start for the same object may already have removed this item and added a
                // new one, so only this exact item is removed.
                if (MyItems.Contains(item))
                {
                    MyItems.Remove(item);
                }
            }
        }
    }
}
