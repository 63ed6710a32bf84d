using IXNEREN.Share;
using ShareIxneren.Interfaces;
using System.Collections.Concurrent;

namespace IXNEREN.Projects
{
    public static class App_Project
    {
        public static Cfg_Project CurrentProject {get; set;}

        public static void AddLog(Log_Base_V01 log)
        {
            // Reads the property once so the null check and the Add use the same project; with no
            // current project the log is silently dropped.
            var p = CurrentProject;
            if (p==null)
            {
                return;
            }
            // The log list is bound to the log window, so it is changed on the UI thread: at once
            // there, queued from other threads (the upgrade logs from its worker).
            var d = System.Windows.Application.Current.Dispatcher;
            if (d.CheckAccess())
            {
                p.Logs.Add(log);
            }
            else
            {
                d.BeginInvoke(new System.Action(() => p.Logs.Add(log)));
            }
        }
    }
}
