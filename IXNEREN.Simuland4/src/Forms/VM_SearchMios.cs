/*
 * Holds the results of a Mios device search for a grid and marks each found device that already
 * belongs to the project. When a device is added to MyList, the CollectionChanged handler looks up
 * its serial among the Cfg_DeviceMios entries of ProjectDevices and stores the answer in
 * IsInProject. The other properties are plain bindable state that raises PropertyChanged on set.
 */
using IXNEREN.Projects;
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Syncfusion.UI.Xaml.Grid;
using System.Linq;
using DeviceGenerator;

namespace IXNEREN.Simuland4.Forms
{
    public class VM_SearchMios : INotifyPropertyChanged
    {
        private Cfg_Device[] _ProjectDevices;
        public Cfg_Device[] ProjectDevices { get { return _ProjectDevices; } set { _ProjectDevices = value; DoPropertyChanged("ProjectDevices"); } }

        private Cfg_Device[] _ProjectDevicesAll;
        public Cfg_Device[] ProjectDevicesAll { get { return _ProjectDevicesAll; } set { _ProjectDevicesAll = value; DoPropertyChanged("ProjectDevicesAll"); } }

        public Cfg_DeviceMios MiosSync { get; set; }

        private bool _IsEnabled_Search = true;
        public bool IsEnabled_Search { get { return _IsEnabled_Search; } set { _IsEnabled_Search = value; DoPropertyChanged("IsEnabled_Search"); } }



        private ObservableCollection<Cfg_DeviceMiosFound> _MyList = new ObservableCollection<Cfg_DeviceMiosFound>();
        /// <summary>
        /// The constructor subscribes only the collection created with the object. A collection
        /// assigned through this setter gets no IsInProject marking.
        /// </summary>
        public ObservableCollection<Cfg_DeviceMiosFound> MyList { get { return _MyList; } set { _MyList = value; DoPropertyChanged("MyList"); } }

        public VM_SearchMios()
        {
            MyList.CollectionChanged += MyList_CollectionChanged;
        }

        private void MyList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    var newItems = e.NewItems[0] as Cfg_DeviceMiosFound;
                    // IsInProject is computed once, when the item is added. Assigning
                    // ProjectDevices later does not update entries already in the list.
                    newItems.IsInProject = IsInProject(newItems);
                    break;
                case NotifyCollectionChangedAction.Move:
                    break;
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Reset:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// ProjectDevices must be assigned before any item is added, because OfType is called on it
        /// directly. Serials are compared ordinally and case-sensitively, so two null serials count
        /// as a match.
        /// </summary>
        private bool IsInProject(Cfg_DeviceMiosFound miosDevice)
        {
            foreach (var d in ProjectDevices.OfType<Cfg_DeviceMios>())
            {
                if (string.Equals(d.Serial, miosDevice.Serial))
                    return true;
            }
            return false;
        }

        public bool IsClosed { get; set; } = false;

        private GridSelectionMode selectionMode = GridSelectionMode.Extended;
        public GridSelectionMode SelectionMode { get { return selectionMode; } set { selectionMode = value; DoPropertyChanged("SelectionMode"); } }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void DoPropertyChanged(String pn)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(pn));
        }
        #endregion

    }
}
