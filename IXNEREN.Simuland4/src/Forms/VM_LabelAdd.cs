/*
 * Builds label rows for whichever devices are in SelectedDevices. A handler on that collection
 * removes the rows of devices leaving it and adds one row per input, output and port name of an
 * Ixneren device, or per input and output name of a Mios device. Devices of any other type add no
 * rows.
 */
using IXNEREN.Controls;
using IXNEREN.Devices;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;


namespace IXNEREN.Simuland4.Forms
{
    public class VM_LabelAdd : VM_BaseForm
    {
        public VM_LabelAdd()
        {
            SelectedDevices.CollectionChanged += SelectedDevices_CollectionChanged;
        }
        private ObservableCollection<Cfg_Device> _Devices = new ObservableCollection<Cfg_Device>();
        private ObservableCollection<Cfg_Device> _SelectedDevices = new ObservableCollection<Cfg_Device>();
        private ObservableCollection<VM_LabelRow> _Labels = new ObservableCollection<VM_LabelRow>();
        private ObservableCollection<VM_LabelRow> _SelectedLabels = new ObservableCollection<VM_LabelRow>();
        public ObservableCollection<Cfg_Device> Devices { get { return _Devices; } }
        public ObservableCollection<Cfg_Device> SelectedDevices { get { return _SelectedDevices; } }
        public ObservableCollection<VM_LabelRow> Labels { get { return _Labels; } }
        public ObservableCollection<VM_LabelRow> SelectedLabels { get { return _SelectedLabels; } }
        /// <summary>
        /// Key and Text both start as the given name; a name repeated on one device yields a
        /// separate row each time.
        /// </summary>
        protected void AddLabel(Cfg_Device d,string k)
        {
            VM_LabelRow lrow= new VM_LabelRow();
            lrow.Dev = d;
            lrow.Label.Key = k;
            lrow.Label.Text = k;
            Labels.Add(lrow);
        }
        private void SelectedDevices_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Removals run before additions, so a replaced device first loses its rows and then
            // gains the new ones. A Clear on SelectedDevices raises Reset with no OldItems, so no
            // rows are removed in that case.
            if (e.OldItems != null)
            {
                foreach (Cfg_Device d in e.OldItems.OfType<Cfg_Device>())
                {
                    // ToArray takes a snapshot first, because removing from Labels while
                    // enumerating it would throw; rows are matched with Equals on the device.
                    VM_LabelRow[] rows_needRemove = Labels.Where(w => w.Dev.Equals(d)).ToArray();
                    foreach (VM_LabelRow lrow in rows_needRemove)
                    {
                        Labels.Remove(lrow);
                    }
                }
            }
            if (e.NewItems != null)
            {
                foreach (Cfg_Device d in e.NewItems.OfType<Cfg_Device>())
                {
                    if (d is Cfg_DeviceIxneren)
                    {
                        Cfg_DeviceIxneren dm = (Cfg_DeviceIxneren)d;
                        // For a device with 2 inputs, 1 output and 3 ports this adds 6 rows, in
                        // the order inputs, outputs, ports.
                        foreach (X_Input x in dm.Model.Inputs)
                        {
                            AddLabel(d, x.Name);
                        }
                        foreach (X_Output x in dm.Model.Outputs)
                        {
                            AddLabel(d, x.Name);
                        }
                        foreach (X_Port x in dm.Model.Ports)
                        {
                            AddLabel(d, x.Name);
                        }
                    }
                    else if (d is Cfg_DeviceMios)
                    {
                        Cfg_DeviceMios dm = (Cfg_DeviceMios)d;
                        foreach (X_Input x in dm.Model.Inputs)
                        {
                            AddLabel(d, x.Name);
                        }
                        foreach (X_Output x in dm.Model.Outputs)
                        {
                            AddLabel(d, x.Name);
                        }
                    }
                }
            }
        }
    }
}
