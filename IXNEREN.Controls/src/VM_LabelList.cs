/*
 * Flattens the labels of all devices into one Labels collection of rows, each pairing a device
 * with one of its labels. Assigning Devices rebuilds the rows. It also subscribes to the device
 * collection and to each device's label collection, so later additions appear as new rows. Rows
 * are added through Owner's dispatcher, so Owner must be set before Devices.
 */
using IXNEREN.Projects;
using IXNEREN.Share;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace IXNEREN.Controls
{
    public class VM_LabelList : VM_BaseControl
    {
        private SynchronizedObservableCollection<Cfg_Device> _Devices;

        private ObservableCollection<VM_LabelRow> _Labels = new ObservableCollection<VM_LabelRow>();

        public Window Owner { get; set; }

        /// <summary>
        /// Devices can be assigned only once; a second assignment throws NotImplementedException.
        /// </summary>
        public SynchronizedObservableCollection<Cfg_Device> Devices { get { return _Devices; } set { if (_Devices != null) throw new NotImplementedException(); _Devices = value; DoPropertyChanged("Devices"); FixLabels(); } }

        public ObservableCollection<VM_LabelRow> Labels { get { return _Labels; } }

        VM_LabelRow _SelectedItem;
        public VM_LabelRow SelectedItem
        {
            set
            {
                _SelectedItem = value;
                DoPropertyChanged("SelectedItem");
            }
            get
            {
                return _SelectedItem;
            }
        }


        /// <summary>
        /// Maps each device's Labels collection to its device, so a label event, whose sender is
        /// that collection, can find the owning device.
        /// </summary>
        private Dictionary<object, Cfg_Device> dd = new Dictionary<object, Cfg_Device>();

        private void FixLabels()
        {
            Labels.Clear();

            if (Devices == null)
                return;

            Devices.CollectionChanged += Devices_CollectionChanged;


            foreach (Cfg_Device d in Devices)
            {
                AddDevice(d);
            }

        }

        /// <summary>
        /// Dictionary.Add throws if the same Labels collection is registered twice, for example
        /// when one device is added again.
        /// </summary>
        private void AddDevice(Cfg_Device d)
        {

            dd.Add(d.Labels, d);
            d.Labels.CollectionChanged += Labels_CollectionChanged;

            foreach (C_Label d1 in d.Labels)
            {
                AddLabel(d, d1);
            }

        }

        private void AddLabel(Cfg_Device d, C_Label lbl)
        {
            VM_LabelRow r = new VM_LabelRow();
            r.Dev = d;
            r.Label = lbl;

            // Invoke runs the add synchronously on the thread of Owner's dispatcher; a null Owner
            // throws here.
            Owner.Dispatcher.Invoke( () => Labels.Add(r) );
        }

        private void Devices_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only Add actions are handled; other actions leave Labels unchanged.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                var ee1 = e.NewItems.OfType<Cfg_Device>();

                foreach (Cfg_Device nI in ee1)
                {
                    AddDevice(nI);
                }
            }

        }

        private void Labels_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Changes with no new items, such as removals or a reset, are ignored. Events from
            // collections not registered in dd add nothing.
            if (e.NewItems == null)
                return;

            var ee1 = e.NewItems.OfType<C_Label>();

            foreach (C_Label nI in ee1)
            {
                if (dd.ContainsKey(sender))
                    AddLabel(dd[sender], nI);
            }

        }

    }//public class VM_LabelList : VM_BaseControl...
}
