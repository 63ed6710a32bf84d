/*
 * Collects Ixneren devices found on the LAN for a grid and merges entries that report the same
 * serial. Register links a M_SearchLan model. StartSearch clears MyList and raises
 * StartSearchEvent, which calls the model's StartSearch. Each DeviceFoundEvent goes through
 * AddToSearchList, which filters by DeviceSync and by Ip. SearchDoneEvent ends in SearchFinished,
 * which re-enables searching. A CollectionChanged handler on MyList watches every added device's
 * Serial, and CheckDupliciteSerials folds the IPs of later entries with that serial into the first
 * and removes them.
 */
using IXNEREN.Controls;
using IXNEREN.Projects;
using DeviceGenerator;
using IXNEREN.Share;
using Syncfusion.UI.Xaml.Grid;
using System;
using System.Net;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Forms
{
    public class VM_SearchLan : VM_BaseForm
    {
        /// <summary>
        /// Because the subscription is made here, every device added to MyList is watched for
        /// Serial changes and checked for duplicates, whatever the source that added it.
        /// </summary>
        public VM_SearchLan()
        {
            MyList.CollectionChanged += MyList_CollectionChanged;
        }

        private void MyList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // ObservableCollection.Add raises one notification per item, so NewItems holds
                    // just the device that was added.
                    var d = e.NewItems[0] as Cfg_DeviceIxnerenFound;
                    d.PropertyChanged += ItemPropertyChangedHandler;
                    // The duplicate check is queued with BeginInvoke instead of running here, so
                    // MyList is not changed again while its own Add notification is still being
                    // delivered.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() => CheckDupliciteSerials(d.Serial)));
                    break;
                case NotifyCollectionChangedAction.Move:
                    break;
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Reset:
                    // Clear raises Reset with OldItems null, so this loop unsubscribes only items
                    // taken out by Remove, such as the duplicates dropped in
                    // CheckDupliciteSerials.
                    if (e.OldItems != null)
                    {
                        foreach (var oitem in e.OldItems)
                        {
                            var od = oitem as Cfg_DeviceIxnerenFound;
                            od.PropertyChanged -= ItemPropertyChangedHandler;
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        private void ItemPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // A serial that arrives after the device is already listed can make it a duplicate of
            // an earlier entry, so the merge runs again for the new value.
            if (e.PropertyName == "Serial")
            {
                var device = sender as Cfg_DeviceIxnerenFound;
                var serial = device.Serial;
                CheckDupliciteSerials(serial);
            }
        }

        private void CheckDupliciteSerials(string serial)
        {
            // Null, empty and "0" serials are skipped, so devices carrying them are never merged
            // with each other.
            if (string.IsNullOrEmpty(serial) || string.Equals(serial, "0"))
            {
                return;
            }

            Application.Current.Dispatcher.Invoke(() =>
            {
                // ToArray takes a snapshot in list order, so removals inside the loop do not
                // disturb it and dup[0] is the entry listed first. Example: three entries with
                // serial S at IPs A, B and C end up as one entry, the first, holding A plus the
                // addresses of B and C.
                var dup = MyList.Where(x => string.Equals(x.Serial, serial)).ToArray();
                if (dup.Count() > 1)
                {
                    for (int i = 1; i < dup.Count(); i++)
                    {
                        foreach (var item in dup[i].Ips)
                        {
                            dup[0].AddIp(item);
                        }

                        MyList.Remove(dup[i]);
                    }
                }
            });
        }

        private ObservableCollection<Cfg_DeviceIxnerenFound> _MyList = new ObservableCollection<Cfg_DeviceIxnerenFound>();
        public ObservableCollection<Cfg_DeviceIxnerenFound> MyList { get { return _MyList; } }

        private ProductIxneren _DeviceSync;

        private ObservableCollection<object> _SelectedDevices = new ObservableCollection<object>();
        public ObservableCollection<object> SelectedDevices
        {
            get { return _SelectedDevices; }
            set { _SelectedDevices = value; DoPropertyChanged("SelectedDevices"); }
        }

        private bool _IsSearchEnabled = true;
        public bool IsSearchEnabled
        {
            get { return _IsSearchEnabled; }
            set { _IsSearchEnabled = value; DoPropertyChanged("IsSearchEnabled"); }
        }

        private bool _IsUserEnabled = true;
        public bool IsUserEnabled
        {
            get { return _IsUserEnabled; }
            set { _IsUserEnabled = value; DoPropertyChanged("IsUserEnabled"); }
        }

        private GridSelectionMode _SelectionMode = GridSelectionMode.Extended;
        public GridSelectionMode SelectionMode
        {
            get { return _SelectionMode; }
            set { _SelectionMode = value; DoPropertyChanged("SelectionMode"); }
        }

        public ProductIxneren DeviceSync
        {
            get => _DeviceSync;
            set { _DeviceSync = value; DoPropertyChanged("DeviceSync"); }
        }

        /// <summary>
        /// A device of unknown product is kept aside and offered to the list again once its
        /// IxnerenProduct changes; returns true in that case.
        /// </summary>
        private bool CheckIxnerenProductChange(Cfg_DeviceIxnerenFound dev)
        {
            switch (dev.IxnerenProduct)
            {
                case ProductIxneren.Unknown:
                    // The handler is never removed, so every IxnerenProduct change calls
                    // AddToSearchList again.
                    dev.PropertyChanged += (sender, e) =>
                    {
                        if (e.PropertyName == "IxnerenProduct")
                            AddToSearchList(dev);
                    };
                    return true;
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// With DeviceSync Unknown every product is accepted; otherwise only devices matching
        /// DeviceSync are listed.
        /// </summary>
        public bool AddToSearchList(Cfg_DeviceIxnerenFound dev)
        {
            // If DeviceSync is set and the product does not match, a device of Unknown product is
            // held back and the method returns true; any other product is rejected with false. A
            // matching device, or any device when DeviceSync is Unknown, goes on to the list.
            if (DeviceSync != ProductIxneren.Unknown && dev.IxnerenProduct != DeviceSync)
            {
                return CheckIxnerenProductChange(dev);
            }
            App.Current.Dispatcher.Invoke(() =>
            {
                // Entries are unique by Ip. A device whose Ip equals a listed entry's Ip is
                // dropped, and the method still returns true. Merging by serial happens
                // separately, in the CollectionChanged handler.
                if (!MyList.Any(d => d.Ip.Equals(dev.Ip)))
                {
                    MyList.Add(dev);
                }
            });
            return true;
        }

        protected override void MyWindow_Loaded(object sender, RoutedEventArgs e)
        {
            base.MyWindow_Loaded(sender, e);
            // Each load of the window starts a fresh search and clears results from any earlier
            // run.
            StartSearch();
        }

        #region StartSearch

        public event EventHandler StartSearchEvent;

        public void StartSearch()
        {
            // The list is cleared even when nobody is subscribed. IsSearchEnabled is turned off
            // only when a handler will run the search, which after Register is the model's
            // StartSearch.
            MyList.Clear();
            EventHandler h = StartSearchEvent;
            if (h != null)
            {
                IsSearchEnabled = false;
                h(this, null);
            }
        }

        #endregion

        #region SearchFinished

        public event EventHandler SearchFinishedEvent;

        public void SearchFinished()
        {
            EventHandler h = SearchFinishedEvent;
            if (h != null)
            {
                // Whatever the handlers do, IsSearchEnabled is true when this returns.
                IsSearchEnabled = false;
                h(this, null);
            }
            IsSearchEnabled = true;
        }

        #endregion

        #region MVVM

        private M_SearchLan _MyModel;
        public M_SearchLan MyModel
        {
            get { return _MyModel; }
            set { _MyModel = value; DoPropertyChanged("MyModel"); }
        }

        /// <summary>
        /// Until Register runs, StartSearchEvent has no handler. In that state StartSearch only
        /// clears the list, found devices never arrive and IsSearchEnabled stays true.
        /// </summary>
        public void Register(M_SearchLan m)
        {
            MyModel = m;

            StartSearchEvent += VM_SearchLan_StartSearchEvent;
            MyModel.SearchDoneEvent += MyModel_SearchDoneEvent;
            MyModel.DeviceFoundEvent += MyModel_DeviceFoundEvent;
        }

        #endregion

        #region Znamy události a reaguji


        protected void VM_SearchLan_StartSearchEvent(object sender, EventArgs e)
        {
            MyModel.StartSearch();
        }

        private void MyModel_SearchDoneEvent(object sender, EventArgs e)
        {
            SearchFinished();
        }

        private void MyModel_DeviceFoundEvent(object sender, EA_DeviceIxnerenFound e)
        {
            // The result of AddToSearchList is discarded here.
            AddToSearchList(e.DeviceFound);
        }

        #endregion

    }
}
