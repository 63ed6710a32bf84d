/*
 * Bindable state for a syslog view of one Cfg_DeviceIxneren. It holds two collections of log
 * entries, a status text, a read count starting at 100, and flags for reading and for a USB
 * connection. Every setter raises PropertyChanged through the base class except IsUsbConnection,
 * so bindings to that flag do not refresh when it changes.
 */
using IXNEREN.Controls;
using IXNEREN.Projects;
using System.Collections.ObjectModel;

namespace IXNEREN.Simuland4.Forms
{
    public class VM_SyslogView : VM_BaseForm
    {
        private string _StatusString;
        public string StatusString { get { return _StatusString; } set { _StatusString = value; DoPropertyChanged("StatusString"); } }

        private bool _IsReadEnabled = true;
        public bool IsReadEnabled { get { return _IsReadEnabled; } set { _IsReadEnabled = value; DoPropertyChanged("IsReadEnabled"); } }

        private bool _isUsbConnection;
        public bool IsUsbConnection { get { return _isUsbConnection; } set { _isUsbConnection = value; } }

        private Cfg_DeviceIxneren _DevIxneren;
        public Cfg_DeviceIxneren DevIxneren { get { return _DevIxneren; } set { _DevIxneren = value; DoPropertyChanged("DevIxneren"); } }

        private ObservableCollection<VM_SyslogHigh> _LogsHigh = new ObservableCollection<VM_SyslogHigh>();
        public ObservableCollection<VM_SyslogHigh> LogsHigh { get { return _LogsHigh; } set { _LogsHigh = value; DoPropertyChanged("LogsHigh"); } }

        /// <summary>
        /// Replacing either log collection through its setter notifies the view, so bindings follow
        /// the new instance.
        /// </summary>
        private ObservableCollection<VM_SyslogLow> _LogsLow = new ObservableCollection<VM_SyslogLow>();
        public ObservableCollection<VM_SyslogLow> LogsLow { get { return _LogsLow; } set { _LogsLow = value; DoPropertyChanged("LogsLow"); } }

        private int _ReadCount = 100;
        public int ReadCount { get { return _ReadCount; } set { _ReadCount = value; DoPropertyChanged("ReadCount"); } }




        public VM_SyslogView()
        {
        }



    }
}
