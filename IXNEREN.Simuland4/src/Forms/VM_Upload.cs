/*
 * Holds the state of an upload dialog. VM_Upload lists VM_Upload_Item entries together with the
 * selected item, a list of change messages, flags for the Retry and OK buttons, and a message.
 * Each item carries a Cfg_Device, a DeviceConfigurator, a sequence of IKey values, a completion
 * flag, a can-upload flag and a collection of VM_Upload_Change records. Setters raise
 * PropertyChanged, except the auto properties of VM_Upload_Change.
 */
using IXNEREN.Controls;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;

namespace IXNEREN.Simuland4.Forms
{
    public class VM_Upload : VM_BaseForm
    {
        #region Lába

        private VM_Upload_Item _SelectedItem;
        public VM_Upload_Item SelectedItem { get { return _SelectedItem; } set { _SelectedItem = value; DoPropertyChanged("SelectedItem"); } }


        private ObservableCollection<string> _ChangeList = new ObservableCollection<string>();
        public ObservableCollection<string> ChangeList { get { return _ChangeList; } set { _ChangeList = value; DoPropertyChanged("ChangeList"); } }



        private ObservableCollection<VM_Upload_Item> _MyList;
        public ObservableCollection<VM_Upload_Item> MyList { get { return _MyList; } set { _MyList = value; DoPropertyChanged("MyList"); } }

        private bool _IsRetryEnabled;
        public bool IsRetryEnabled { get { return _IsRetryEnabled; } set { _IsRetryEnabled = value; DoPropertyChanged("IsRetryEnabled"); } }

        private bool _IsOkEnabled;
        public bool IsOkEnabled { get { return _IsOkEnabled; } set { _IsOkEnabled = value; DoPropertyChanged("IsOkEnabled"); } }

        private string _Msg = "";
        public string Msg { get => _Msg; set { _Msg = value; DoPropertyChanged("Msg"); } }
        #endregion

        #region Konstruktory

        public VM_Upload()
        {
            // MyList starts empty, and both button flags start false.
            MyList = new ObservableCollection<VM_Upload_Item>();

        }


        #endregion


    }

    public class VM_Upload_Change : C_NotifyPropertyChanged
    {
        private string _Msg = "";
        public string Msg { get => _Msg; set { _Msg = value; DoPropertyChanged("Msg"); } }

        /// <summary>
        /// Config, ConfigUni, PropInfo and Val are plain auto properties and raise no notification;
        /// only Msg updates bound views.
        /// </summary>
        public BaseConfig Config { get; set; }
        public SnmpUniConfig ConfigUni { get; set; }
        public PropertyInfo PropInfo { get; set; }

        public object Val { get; set; }
    }

    public class VM_Upload_Item : VM_BaseControl
    {
        private Cfg_Device _Dev;
        public Cfg_Device Dev { get { return _Dev; } set { _Dev = value; DoPropertyChanged("Dev"); } }

        private bool _DownloadComplete;
        public bool DownloadComplete { get { return _DownloadComplete; } set { _DownloadComplete = value; DoPropertyChanged("DownloadComplete"); } }

        private string _Msg = "";
        public string Msg { get => _Msg; set { _Msg = value; DoPropertyChanged("Msg"); } }


        private ObservableCollection<VM_Upload_Change> _Changes = new ObservableCollection<VM_Upload_Change>();
        /// <summary>
        /// Changes has no setter, so each item keeps a single collection for its whole life and
        /// views bound to it always see the same instance. Contents change only through Add and
        /// Remove.
        /// </summary>
        public ObservableCollection<VM_Upload_Change> Changes { get { return _Changes; } }

        private DeviceConfigurator _Dc;
        public DeviceConfigurator Dc { get => _Dc; set { _Dc = value; DoPropertyChanged("Dc"); } }

        private IEnumerable<IKey> _DcOrig;
        public IEnumerable<IKey> DcOrig { get => _DcOrig; set { _DcOrig = value; DoPropertyChanged("DcOrig"); } }
        private bool _CanUpload;
        public bool CanUpload
        {
            get { return _CanUpload; }
            set { _CanUpload = value; DoPropertyChanged("CanUpload"); }
        }
    }
}
