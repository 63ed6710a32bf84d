/*
 * Holds the state of a form listing devices, each with a status message, together with an event
 * list, a selected entry and an OK-enabled flag. Every setter raises change notification for
 * binding.
 */
using IXNEREN.Projects;
using IXNEREN.Share;
using System.Collections.ObjectModel;

namespace IXNEREN.Controls
{
    public class VM_EventWriting : VM_BaseForm    // view model - datovy model
    {
        /// <summary>
        /// MyList starts as an empty collection so bindings never see null before a list is
        /// assigned.
        /// </summary>
        public VM_EventWriting()
        {
            MyList = new ObservableCollection<VM_EventWriting_Item>();
        }

        private VM_EventList _EventList;
        public VM_EventList EventList { get { return _EventList; } set { _EventList = value; DoPropertyChanged("EventList"); } }

        private VM_EventWriting_Item _SelectedItem;
        public VM_EventWriting_Item SelectedItem { get { return _SelectedItem; } set { _SelectedItem = value; DoPropertyChanged("SelectedItem"); } }

        private ObservableCollection<VM_EventWriting_Item> _MyList;
        public ObservableCollection<VM_EventWriting_Item> MyList { get { return _MyList; } set { _MyList = value; DoPropertyChanged("MyList"); } }
        
        private bool _IsOkEnabled;
        public bool IsOkEnabled { get { return _IsOkEnabled; } set { _IsOkEnabled = value; DoPropertyChanged("IsOkEnabled"); } }

    }

    public class VM_EventWriting_Item : VM_BaseControl
    {
        private Cfg_DeviceIxneren _Dev;
        public Cfg_DeviceIxneren Dev { get { return _Dev; } set { _Dev = value; DoPropertyChanged("Dev"); } }

        /// <summary>
        /// Msg starts empty rather than null, so a freshly created item shows no text.
        /// </summary>
        private string _Msg = "";
        public string Msg { get { return _Msg; } set { _Msg = value; DoPropertyChanged("Msg"); } }

    }

}
