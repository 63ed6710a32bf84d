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
            // The log list is bound to the log window, so it is changed on the UI thread whatever
            // thread logs (the upgrade logs from its worker).
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(() => p.Logs.Add(log)));
        }
    }
}
