/*
 * Holds the state of a download dialog: a list of per-device items, the selected item and two
 * flags for the Retry and OK buttons. Each item gathers what one device's download needs and
 * reports: the project device, a second device object, a message and error flag, two change lists,
 * the device status and configuration, and two key sequences. Setters store the value and raise a
 * change notification named after the property.
 */
using IXNEREN.Controls;
using IXNEREN.Devices;
using IXNEREN.Devices.Resources;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;


namespace IXNEREN.Simuland4.Forms
{
    public class VM_Download : VM_BaseForm
    {
        public VM_Download()
        {
            MyList = new ObservableCollection<VM_Download_Item>();
        }

        private VM_Download_Item _SelectedItem;
        public VM_Download_Item SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                _SelectedItem = value;
                DoPropertyChanged("SelectedItem");
            }
        }
        /// <summary>
        /// Unlike the change lists of each item, this list can be replaced as a whole; bindings
        /// follow the new instance through the notification.
        /// </summary>
        private ObservableCollection<VM_Download_Item> _MyList;
        public ObservableCollection<VM_Download_Item> MyList
        {
            get { return _MyList; }
            set
            {
                _MyList = value;
                DoPropertyChanged("MyList");
            }
        }
        private bool _IsRetryEnabled;
        public bool IsRetryEnabled
        {
            get { return _IsRetryEnabled; }
            set
            {
                _IsRetryEnabled = value;
                DoPropertyChanged("IsRetryEnabled");
            }
        }
        private bool _IsOkEnabled;
        public bool IsOkEnabled
        {
            get { return _IsOkEnabled; }
            set
            {
                _IsOkEnabled = value;
                DoPropertyChanged("IsOkEnabled");
            }
        }

    }
    public class VM_Download_Item : VM_BaseControl
    {
        public VM_Download_Item()
        {
        }
        private Cfg_Device _Dev;
        public Cfg_Device Dev
        {
            get { return _Dev; }
            set
            {
                _Dev = value;
                DoPropertyChanged("Dev");
            }
        }


        /// <summary>
        /// NewDev is a separate Cfg_DeviceIxneren from Dev; this class does not link them.
        /// </summary>
        private Cfg_DeviceIxneren _NewDev;
        public Cfg_DeviceIxneren NewDev
        {
            get { return _NewDev; }
            set
            {
                _NewDev = value;
                DoPropertyChanged("NewDev");
            }
        }
        /// <summary>
        /// Starts as an empty string rather than null, so a bound text shows nothing before any
        /// message is set.
        /// </summary>
        private String _Msg="";
        public String Msg
        {
            get { return _Msg; }
            set
            {
                _Msg = value;
                DoPropertyChanged("Msg");
            }
        }
        private bool _anyError;
        public bool AnyError
        {
            get { return _anyError; }
            set
            {
                _anyError = value;
                DoPropertyChanged("AnyError");
            }
        }
        /// <summary>
        /// Changes and DownloadChanges are created with the item and have no setter, so bindings
        /// always see the same instances and only their contents change.
        /// </summary>
        private ObservableCollection<VM_Upload_Change> _Changes= new ObservableCollection<VM_Upload_Change>();
        public ObservableCollection<VM_Upload_Change> Changes { get { return _Changes; } }
        private ObservableCollection<VM_Upload_Change> _DownloadChanges = new ObservableCollection<VM_Upload_Change>();
        public ObservableCollection<VM_Upload_Change> DownloadChanges { get { return _DownloadChanges; } }
        /// <summary>
        /// Ds and Dc start null; nothing in this class fills them.
        /// </summary>
        private Dev_StatusAny _Ds;
        public Dev_StatusAny Ds
        {
            get { return _Ds; }
            set
            {
                _Ds = value;
                DoPropertyChanged("Ds");
            }
        }
        private Dev_ConfigAny _Dc;
        public Dev_ConfigAny Dc
        {
            get { return _Dc; }
            set
            {
                _Dc = value;
                DoPropertyChanged("Dc");
            }
        }
        /// <summary>
        /// Stored as given; if a deferred query is assigned, each enumeration reruns it against its
        /// source as it is at that moment.
        /// </summary>
        private IEnumerable<IKey> _DcOrig;
        public IEnumerable<IKey> DcOrig
        {
            get { return _DcOrig; }
            set
            {
                _DcOrig = value;
                DoPropertyChanged("DcOrig");
            }
        }
        private IEnumerable<IKey> _DcOrigDef;
        public IEnumerable<IKey> DcOrigDef
        {
            get { return _DcOrigDef; }
            set
            {
                _DcOrigDef = value;
                DoPropertyChanged("DcOrigDef");
            }
        }

    }

}
