/*
 * Holds the state of an event-reading dialog: a list of per-device items, the selected item and a
 * flag for the OK button. Each item carries one device, a status message, an event device view
 * model and the collection of event rows read for it. Setters store the value and raise a change
 * notification named after the property.
 */
using IXNEREN.Controls;
using IXNEREN.Devices.Resources;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;


namespace IXNEREN.Simuland4.Forms
{
    public class VM_EventReading : VM_BaseForm
    {
        public VM_EventReading()
        {
            MyList = new ObservableCollection<VM_EventReading_Item>();
        }
        private VM_EventReading_Item _SelectedItem;
        public VM_EventReading_Item SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                _SelectedItem = value;
                DoPropertyChanged("SelectedItem");
            }
        }
        private ObservableCollection<VM_EventReading_Item> _MyList;
        public ObservableCollection<VM_EventReading_Item> MyList
        {
            get { return _MyList; }
            // The list can be swapped as a whole, while each item's Events collection has no
            // setter and is only filled in place.
            set
            {
                _MyList = value;
                DoPropertyChanged("MyList");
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
    public class VM_EventReading_Item : VM_BaseControl
    {
        public VM_EventReading_Item()
        {
        }
        private Cfg_DeviceIxneren _Dev;
        public Cfg_DeviceIxneren Dev
        {
            get { return _Dev; }
            set
            {
                _Dev = value;
                DoPropertyChanged("Dev");
            }
        }
        /// <summary>
        /// Begins as an empty string, not null.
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

        private VM_EventDev _EvDev;
        public VM_EventDev EvDev
        {
            get { return _EvDev; }
            set
            {
                _EvDev = value;
                DoPropertyChanged("EvDev");
            }
        }

        /// <summary>
        /// Created with the item, so it is never null and bindings keep the same instance while
        /// rows are added or cleared.
        /// </summary>
        private ObservableCollection<VM_EventRow> _Events = new ObservableCollection<VM_EventRow>();
        public ObservableCollection<VM_EventRow> Events { get { return _Events; } }
    }

}
