/*
 * Bindable records for system log lines. VM_SyslogHigh carries an index plus date, time and event
 * text, all kept as strings. VM_SyslogLow adds a value string and a trap index. Each setter raises
 * a change notification named after its property.
 */
using IXNEREN.Share;

namespace IXNEREN.Projects
{
    public class VM_SyslogHigh:VM_Base
    {
        private int _LogIdx=0;
        public int LogIdx
        {
            get { return _LogIdx; }
            set { _LogIdx = value; DoPropertyChanged("LogIdx"); }
        }
        private string _LogDate;
        public string LogDate
        {
            get { return _LogDate; }
            set { _LogDate = value; DoPropertyChanged("LogDate"); }
        }
        private string _LogTime;
        public string LogTime
        {
            get { return _LogTime; }
            set { _LogTime = value; DoPropertyChanged("LogTime"); }
        }
        private string _LogEvent;
        public string LogEvent
        {
            get { return _LogEvent; }
            set { _LogEvent = value; DoPropertyChanged("LogEvent"); }
        }
    }
    /// <summary>
    /// Because VM_SyslogLow derives from VM_SyslogHigh, a Low entry can go anywhere a High entry is
    /// accepted, carrying its two extra fields.
    /// </summary>
    public class VM_SyslogLow : VM_SyslogHigh
    {
        private string _LogValue;
        public string LogValue
        {
            get { return _LogValue; }
            set { _LogValue = value; DoPropertyChanged("LogValue"); }
        }
        private int _TrapIdx = 0;
        public int TrapIdx
        {
            get { return _TrapIdx; }
            set { _TrapIdx = value; DoPropertyChanged("TrapIdx"); }
        }

    }
}
