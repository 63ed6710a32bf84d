/*
 * Supplies a log collection for display together with translated column header texts, read from
 * TM_Text on each get. MyLogs stays null until assigned, and LogFile defaults to null.
 */
using IXNEREN.Share;
using IXNEREN.Translates;
using System.Collections.ObjectModel;

namespace IXNEREN.Controls
{
    public class VM_LogList : C_NotifyPropertyChanged
    {
        public VM_LogList()
        {
        }

        private ObservableCollection<Log_Base> _MyLogs;

        public string Ip { get { return TM_Text.Ip; } }

        public ObservableCollection<Log_Base> MyLogs { get { return _MyLogs; } set { _MyLogs = value; DoPropertyChanged("MyLogs"); } }

        public string Time { get { return TM_Text.Time; } }

        public string Description { get { return TM_Text.Description; } }

        public string Severity { get { return TM_Text.Severity; } }

        public string LogFile { get; set; } = null;
    }
}
