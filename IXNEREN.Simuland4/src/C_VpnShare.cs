/*
 * Keeps a numbered text log of device-search activity in cmds. Assigning SearchLan detaches the
 * handlers from the previous search model, resets the counter and attaches them to the new model's
 * start, finish and close events, its property changes and its two device collections. Every
 * handler increments Cnt and appends one formatted line inside lock(cmds), so lines raised on
 * different threads get distinct, ascending numbers. The static My instance lets other code share
 * one log.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using IXNEREN.Projects;
using IXNEREN.Simuland4.Forms;
using IXNEREN.Share;

namespace IXNEREN.Simuland4
{
    public class C_VpnShare : C_NotifyPropertyChanged
    {
        /// <summary>
        /// Log lines in arrival order, each starting with its bracketed Cnt value; writers hold
        /// lock(cmds) while appending, so anything reading or clearing the list on another thread
        /// must take the same lock.
        /// </summary>
        public List<string> cmds = new List<string>();

        /// <summary>
        /// Shared instance created when the type loads; other instances can still be built through
        /// the public constructor.
        /// </summary>
        public static C_VpnShare My = new C_VpnShare();

        public C_VpnShare()
        {
            
        }

        private Thread _MyThread;
        public Thread MyThread
        {
            get { return _MyThread; }
            set
            {
                _MyThread = value;
                DoPropertyChanged("MyThread");
            }
        }

        /// <summary>
        /// Sequence number for log lines; it changes only inside lock(cmds) and is reset to 0 when
        /// SearchLan is assigned.
        /// </summary>
        int Cnt = 0;

        private VM_SearchLan _SearchLan;
        public VM_SearchLan SearchLan
        {
            get { return _SearchLan; }
            set
            {
                // Detaching first keeps a replaced search model from writing into this log; the -=
                // on MyList and SelectedDevices only takes effect if they are still the same
                // collection objects that were subscribed.
                if (SearchLan != null)
                {
                    SearchLan.StartSearchEvent -= SearchLan_StartSearchEvent;
                    SearchLan.SearchFinishedEvent -= SearchLan_SearchFinishedEvent;
                    SearchLan.CloseEvent -= SearchLan_CloseEvent;
                    SearchLan.PropertyChanged -= SearchLan_PropertyChanged;
                    SearchLan.MyList.CollectionChanged -= MyList_CollectionChanged;
                    SearchLan.SelectedDevices.CollectionChanged -= SelectedDevices_CollectionChanged;
                }

                _SearchLan = value;

                // Numbering restarts at 1 for each new search model while older lines stay in
                // cmds, so a number can appear twice in the log.
                Cnt = 0;

                DoPropertyChanged("SearchLan");

                if (SearchLan != null)
                {
                    SearchLan.StartSearchEvent += SearchLan_StartSearchEvent;
                    SearchLan.SearchFinishedEvent += SearchLan_SearchFinishedEvent;
                    SearchLan.CloseEvent += SearchLan_CloseEvent;
                    SearchLan.PropertyChanged += SearchLan_PropertyChanged;
                    SearchLan.MyList.CollectionChanged += MyList_CollectionChanged;
                    SearchLan.SelectedDevices.CollectionChanged += SelectedDevices_CollectionChanged;
                }
            }
        }

        private void MyList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // OfType skips items that are not Cfg_DeviceIxnerenFound, and each device gets its
                // own number; adding 3 devices at once yields 3 lines.
                foreach (var dev in e.NewItems.OfType<Cfg_DeviceIxnerenFound>())
                {
                    lock (cmds)
                    {
                        Cnt++;
                        cmds.Add(string.Format("[{0}] search - AddedDevice[{1}]", Cnt, dev.Description));
                    }
                }
            }

            // Only Add and Remove are logged; Replace, Move and Reset changes produce no line.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var dev in e.OldItems.OfType<Cfg_DeviceIxnerenFound>())
                {
                    lock (cmds)
                    {
                        Cnt++;
                        cmds.Add(string.Format("[{0}] search - RemovedDevice[{1}]", Cnt, dev.Description));
                    }
                }
            }
        }

        private void SearchLan_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Fires when the SelectedDevices property itself is reassigned, as opposed to the
            // item-level changes handled in SelectedDevices_CollectionChanged.
            if (string.Equals(e.PropertyName, "SelectedDevices"))
            {
                lock (cmds)
                {
                    Cnt++;
                    cmds.Add(string.Format("[{0}] search - selectedDevices", Cnt));
                }
            }
        }

        private void SelectedDevices_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Adding two devices to the selection produces two SelectedDevice lines with
            // consecutive numbers, e.g. [4] and [5] when Cnt was 3.
            if(e.Action==NotifyCollectionChangedAction.Add)
                foreach (var dev in e.NewItems.OfType<Cfg_DeviceIxnerenFound>())
                {
                    lock (cmds)
                    {
                        Cnt++;
                        cmds.Add(string.Format("[{0}] search - SelectedDevice[{1}]", Cnt, dev.Description));
                    }
                }
            if(e.Action==NotifyCollectionChangedAction.Remove)
                foreach (var dev in e.OldItems.OfType<Cfg_DeviceIxnerenFound>())
                {
                    lock (cmds)
                    {
                        Cnt++;
                        cmds.Add(string.Format("[{0}] search - UnselectedDevice[{1}]", Cnt, dev.Description));
                    }
                }
        }

        private void SearchLan_StartSearchEvent(object sender, EventArgs e)
        {
            lock (cmds)
            {
                Cnt++;
                cmds.Add(string.Format("[{0}] search - start", Cnt));
            }
        }

        private void SearchLan_SearchFinishedEvent(object sender, EventArgs e)
        {
            lock (cmds)
            {
                Cnt++;
                cmds.Add(string.Format("[{0}] search - finished", Cnt));
            }
        }

        private void SearchLan_CloseEvent(object sender, EventArgs e)
        {
            lock (cmds)
            {
                Cnt++;
                cmds.Add(string.Format("[{0}] search - close", Cnt));
            }
        }
    }
}
