/*
 * Holds bindable state for an event device: its configuration, a shared Em_Common, and a list of
 * rows. Each row pairs an index and a label with two RemapRow values. Every setter stores its
 * value and then calls DoPropertyChanged with the property name, so bound views refresh.
 */
using System.Collections.ObjectModel;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Share;

namespace IXNEREN.Projects
{
    public class VM_EventDev : VM_Base
    {
        private Cfg_DeviceIxneren _Dev;
        private Em_Common _EmCommon;
        public VM_EventDev()
        {

        }
        public Cfg_DeviceIxneren Dev
        {
            get { return _Dev; }
            set { _Dev = value; DoPropertyChanged("Dev"); }
        }

        
        /// <summary>
        /// EvRows has no setter, so the collection instance stays the same for the object's
        /// lifetime. Callers must add and remove rows in place for bound views to stay attached.
        /// </summary>
        private ObservableCollection<VM_EventDevRow> _EvRows = new ObservableCollection<VM_EventDevRow>();
        public ObservableCollection<VM_EventDevRow> EvRows
        {
            get { return _EvRows; }
        }
        public Em_Common EmCommon
        {
            get {return _EmCommon; }
            set { _EmCommon = value; DoPropertyChanged("EmCommon"); }
        }
    }

    public class VM_EventDevRow : VM_Base
    {
        /// <summary>
        /// Idx is the key that VM_EventRowBoth.EvName matches against its EvIdx. Rows under one
        /// device therefore need distinct Idx values.
        /// </summary>
        private int _Idx = 0;
        public int Idx
        {
            get { return _Idx; }
            set { _Idx = value; DoPropertyChanged("Idx"); }
        }
        private C_Label _EvLabel = null;
        public C_Label EvLabel
        {
            get { return _EvLabel; }
            set { _EvLabel = value; DoPropertyChanged("EvLabel"); }
        }
        private bool _Used;
        public bool Used
        {
            get { return _Used; }
            set { _Used = value; DoPropertyChanged("Used"); }
        }

        private RemapRow _Val;
        public RemapRow Val
        {
            get { return _Val; }
            set { _Val = value; DoPropertyChanged("Val"); }
        }

        /// <summary>
        /// ValDef is a second RemapRow kept beside Val; both raise their own notifications
        /// independently.
        /// </summary>
        private RemapRow _ValDef;
        public RemapRow ValDef
        {
            get { return _ValDef; }
            set { _ValDef = value; DoPropertyChanged("ValDef"); }
        }

    }
}
