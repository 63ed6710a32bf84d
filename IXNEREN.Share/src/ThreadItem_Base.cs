/*
 * Pairs a Thread_Base object with the system thread that runs it. FactoryThread_Base keeps one
 * such pair per started object in its shared list, and both properties raise change notification
 * when set.
 */
using System.Threading;

namespace IXNEREN.Share
{
    public class ThreadItem_Base : C_NotifyPropertyChanged
    {
        private Thread _WinThread =null;
        public Thread WinThread
        {
            get { return _WinThread; }
            set
            {
                _WinThread = value;
                DoPropertyChanged("WinThread");
            }
        }

        private Thread_Base _MyThread=null;
        public Thread_Base MyThread
        {
            get { return _MyThread; }
            set
            {
                _MyThread = value;
                DoPropertyChanged("MyThread");
            }
        }

    }
}
