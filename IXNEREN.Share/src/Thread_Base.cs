/*
 * Base class for work run on its own thread. A subclass overrides MyTask, and Start hands the
 * object to FactoryThread_Base, which calls ExecuteLoop on a new thread. ExecuteLoop runs MyTask
 * once, or repeatedly while IsLooped is true, and stops before the next run once IsQuitPending is
 * set. IsStarted, Cycles and IsFinished report progress through change notification.
 */
using System.Threading;

namespace IXNEREN.Share
{
    public abstract class Thread_Base : C_NotifyPropertyChanged
    {
        private bool _IsLooped = false;
        /// <summary>
        /// Starting an object that is already running aborts its old thread and assigns a new
        /// MyIndex. Cycles, IsStarted and IsFinished are not reset here.
        /// </summary>
        public void Start()
        {
            FactoryThread_Base.Start(this);
        }

        public bool IsLooped
        {
            get { return _IsLooped; }
            set
            {
                _IsLooped = value;
                DoPropertyChanged("IsLooped");
            }
        }

        private bool _IsQuitPending = false;
        public bool IsQuitPending
        {
            get { return _IsQuitPending; }
            set
            {
                _IsQuitPending = value;
                DoPropertyChanged("IsQuitPending");
            }
        }

        public void ExecuteLoop()
        {
            IsStarted = true;
            // IsQuitPending is read only before each MyTask call, so a task already running is not
            // interrupted by it.
            while (true == true)
            {
                if (IsQuitPending == true)
                {
                    break;
                }

                MyTask();

                if (IsLooped == false)
                {
                    break;
                }
                // Cycles is incremented only when the loop goes on, so a one-shot run stays at 0.
                // A looped run stopped through IsLooped after three tasks ends at 2.
                Cycles++;
            }
            // This line is not reached if MyTask throws or the thread is aborted, so IsFinished
            // stays false in those cases.
            IsFinished = true;
        }
        /// <summary>
        /// Empty by default; a subclass puts one unit of work here.
        /// </summary>
        protected virtual void MyTask()
        {
        }
        #region Fields

        private bool _IsStarted = false;
        public bool IsStarted
        {
            get { return _IsStarted; }
            set
            {
                _IsStarted = value;
                DoPropertyChanged("IsStarted");
            }
        }

        private bool _IsFinished = false;
        public bool IsFinished
        {
            get { return _IsFinished; }
            set
            {
                _IsFinished = value;
                DoPropertyChanged("IsFinished");
            }
        }
        #endregion

        #region Thread Properties
        /// <summary>
        /// Set by FactoryThread_Base.Start from its running counter, which starts at 1.
        /// </summary>
        private int _MyIndex = 0;
        public int MyIndex
        {
            get { return _MyIndex; }
            set
            {
                _MyIndex = value;
                DoPropertyChanged("MyIndex");
            }
        }

        private int _Cycles = 0;
        public int Cycles
        {
            get { return _Cycles; }
            set
            {
                _Cycles = value;
                DoPropertyChanged("Cycles");
            }
        }
        #endregion

        #region Utility Methods

        public static void SleepMs(int duration)
        {
            Thread.Sleep(duration);
        }
        #endregion
    }
}
