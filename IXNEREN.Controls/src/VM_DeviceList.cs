/*
 * Keeps a flat, numbered list of a project's devices in step with the project's Devices2
 * collection. Assigning Project moves the collection-changed subscription to the new project and
 * replays its current devices as one Add event. That way a single handler both builds the list
 * from scratch and applies later changes. Selection state and an open-config event sit beside the
 * list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using IXNEREN.Projects;


namespace IXNEREN.Controls
{
    public class VM_DeviceList : INotifyPropertyChanged
    {
        public RoutedCommand CmdEnter = new RoutedCommand();

        public Cfg_Project Project
        {
            get { return _Project; }
            set
            {
                if (_Project != null)
                {
                    // Unsubscribing first keeps the old project's later changes out of MyList once
                    // it is cleared.
                    _Project.Devices2.CollectionChanged -= Devices2_CollectionChanged;
                    MyList.Clear();
                }
                _Project = value;
                DoPropertyChanged("Project");
                if (_Project != null)
                {
                    _Project.Devices2.CollectionChanged += Devices2_CollectionChanged;
                    // Sends a copy of the current devices as added items; since MyList was just
                    // cleared, every device is placed as new.
                    Devices2_CollectionChanged(null,
                        new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add,
                            _Project.Devices2.ToArray()));
                }
            }
        }

        void Devices2_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (Cfg_Device d in e.OldItems.OfType<Cfg_Device>())
                {
                    if (MyList.Contains(d)) MyList.Remove(d);
                }
            }

            if (e.NewItems != null)
            {
                // Plain devices go in first, so a connected device added in the same batch finds
                // its target already in the list.
                foreach (Cfg_Device d in e.NewItems.OfType<Cfg_Device>())
                {
                    if (!(d is Cfg_DeviceMios) && !MyList.Contains(d))
                        MyList.Add(d);
                }

                // Each Cfg_DeviceMios goes directly after its ConnToDevice. With MyList [A, B], M
                // connected to A gives IndexOf 0 and an insert at 1, so [A, M, B]. A second M2 on
                // A also lands at 1, giving [A, M2, M, B]. If its target is not in the list, it is
                // appended.
                foreach (Cfg_DeviceMios m in e.NewItems.OfType<Cfg_DeviceMios>())
                {
                    if (!MyList.Contains(m))
                    {
                        if (MyList.Contains(m.ConnToDevice))
                        {
                            int ix = MyList.IndexOf(m.ConnToDevice);
                            MyList.Insert(ix + 1, m);
                        }
                        else
                        {
                            MyList.Add(m);
                        }
                    }
                }
            }

            // Renumbers every row from 1 after each change; a Reset event carries no item lists,
            // so only this renumbering runs then.
            int i = 0;
            foreach (Cfg_Device d in MyList)
            {
                i++;
                d.RowNumber = i;
            }
        }

        public ObservableCollection<Cfg_Device> MyList
        {
            get { return _MyList; }
        }

        public Cfg_Device SelectedDevice
        {
            get { return _SelectedDevice; }
            set
            {
                _SelectedDevice = value;
                DoPropertyChanged("SelectedDevice");
            }
        }

        public Cfg_Device[] SelectedDevices
        {
            get { return _SelectedDevices; }
            set
            {
                _SelectedDevices = value;
                DoPropertyChanged("SelectedDevices");
                // Exactly one selected device also becomes SelectedDevice; none or several set it
                // to null.
                if (SelectedDevices != null && SelectedDevices.Count() == 1)
                {
                    SelectedDevice = SelectedDevices.First();
                }
                else
                {
                    SelectedDevice = null;
                }
            }
        }

        public bool DeviceOpened
        {
            get { return _DeviceOpened; }
            set
            {
                _DeviceOpened = value;
                DoPropertyChanged("DeviceOpened");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void DoPropertyChanged(string pn)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(pn));
        }

        #region Data

        /// <summary>
        /// This initial project never passes through the setter, so it is not subscribed and MyList
        /// starts empty.
        /// </summary>
        private Cfg_Project _Project = new Cfg_Project();

        private ObservableCollection<Cfg_Device> _MyList = new ObservableCollection<Cfg_Device>();

        private Cfg_Device _SelectedDevice;
        private Cfg_Device[] _SelectedDevices;
        private bool _DeviceOpened;

        #endregion

        #region Events
        public event EventHandler OpenConfigHandler;

        public void OpenConfig()
        {
            if (OpenConfigHandler != null)
            {
                OpenConfigHandler(null, null);
            }
        }

        #endregion
    }
}
