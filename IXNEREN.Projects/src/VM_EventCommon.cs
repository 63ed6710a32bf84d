/*
 * Builds the input and output slot lists offered for event mapping from the modules assigned to
 * MyMioses. Assigning the collection subscribes to its changes and replays its current items as an
 * Add, so existing and later modules both pass through AddMios. AddMios asks DeviceMios how many
 * input and output channels a product has and makes one slot row per channel, plus a
 * connection-state input for some device types at or above a per-type version. TryAdd keeps each
 * slot list in step with its own list of modules and swaps out an Unknown placeholder module when
 * a module with the same serial arrives.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Share;
using DeviceGenerator;
using System.Collections.Specialized;

namespace IXNEREN.Projects
{
    public class VM_EventCommon : VM_Base
    {
        public Cfg_DeviceIxneren DevMet;
        private ObservableCollection<Cfg_DeviceMios> _MySlotInDev = new ObservableCollection<Cfg_DeviceMios>();
        private ObservableCollection<Cfg_DeviceMios> _MySlotOutDev = new ObservableCollection<Cfg_DeviceMios>();
        /// <summary>
        /// Both module lists start with one shared empty module, and both slot lists start with one
        /// shared "NONE" row built with 0,0 that points at it. Each list therefore opens with an
        /// entry standing for no slot.
        /// </summary>
        public VM_EventCommon()
        {
            Cfg_DeviceMios dmNULL = new Cfg_DeviceMios();
            MySlotInMioses.Add(dmNULL);
            MySlotOutMioses.Add(dmNULL);
            Cfg_MiosSlotRow mslNULL = new Cfg_MiosSlotRow("NONE",0,0);
            mslNULL.Mios = dmNULL;
            MySlotsIn.Add(mslNULL);
            MySlotsOut.Add(mslNULL);
        }


        private ObservableCollection<Cfg_DeviceMios> _MyMioses;
        private ObservableCollection<Cfg_MiosSlotRow> _MySlotsIn = new ObservableCollection<Cfg_MiosSlotRow>();
        private void MyMioses_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only events that carry new items, such as Add or Replace, are processed. A Remove or
            // Reset leaves existing slot rows in place.
            if (e.NewItems == null) return;
            foreach (Cfg_DeviceMios dm in e.NewItems.OfType<Cfg_DeviceMios>()) AddMios(dm);
        }
        public ObservableCollection<Cfg_DeviceMios> MyMioses
        {
            get { return _MyMioses; }
            set 
            {
                // Unsubscribing first stops the previous collection from still feeding slots after
                // it is replaced.
                if (_MyMioses != null)
                    _MyMioses.CollectionChanged -= MyMioses_CollectionChanged;
                _MyMioses = value;
                // The value must be non-null, because it is subscribed to immediately.
                _MyMioses.CollectionChanged += MyMioses_CollectionChanged;
                // The synthetic Add event uses a ToArray snapshot, so the handler sees every
                // module already present at assignment time.
                var args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add,
                                               _MyMioses.ToArray());
                MyMioses_CollectionChanged(null, args);
                DoPropertyChanged("MyMioses");
            }
        }
        public ObservableCollection<Cfg_MiosSlotRow> MySlotsIn
        {
            get { return _MySlotsIn; }
        }

        public ObservableCollection<Cfg_DeviceMios> MySlotInMioses
        {
            get { return _MySlotInDev; }
        }
        private ObservableCollection<Cfg_MiosSlotRow> _MySlotsOut = new ObservableCollection<Cfg_MiosSlotRow>();

        public ObservableCollection<Cfg_MiosSlotRow> MySlotsOut
        {
            get { return _MySlotsOut; }
        }

        public ObservableCollection<Cfg_DeviceMios> MySlotOutMioses
        {
            get { return _MySlotOutDev; }
        }

        
        /// <summary>
        /// A module gets slots only if its serial is new to that list or is held by an Unknown
        /// placeholder; a second module with a known serial adds nothing.
        /// </summary>
        private void AddMios(Cfg_DeviceMios dm)
        {
            Cfg_DeviceMios dmUNDEF = MySlotInMioses.Where(w => w.MiosProduct == ProductMios.Unknown && w.Serial.Equals(dm.Serial)).FirstOrDefault();
            Cfg_DeviceMios dmUNDEFOUT = MySlotOutMioses.Where(w => w.MiosProduct == ProductMios.Unknown && w.Serial.Equals(dm.Serial)).FirstOrDefault();

            // Inputs and outputs are decided separately, so a serial can be new to one list while
            // already known to the other.
            if (MySlotInMioses.Where(w => w.Serial.Equals(dm.Serial)).Count() == 0 || dmUNDEF!=null)
            {
                // The connection-state row is added ahead of the channel rows. It is added only
                // for these four device types when IxnerenVersion reaches that type's threshold.
                if (((dm.ConnToDevice.Dev is DeviceObretoDelta1) && (dm.ConnToDevice.IxnerenVersion >= 21)) ||
                    ((dm.ConnToDevice.Dev is Device2G230E) && dm.ConnToDevice.IxnerenVersion >= 59) ||
                    ((dm.ConnToDevice.Dev is Device2G214E) && dm.ConnToDevice.IxnerenVersion >= 59) ||
                    ((dm.ConnToDevice.Dev is Device2G6S116E) && dm.ConnToDevice.IxnerenVersion >= 48))
                {
                    Cfg_MiosSlotRow mslNET = new Cfg_MiosSlotRow(new DeviceMios_NameRegBit("Connection state", 0, 1));
                    mslNET.Mios = dm;
                    TryAdd(MySlotsIn, MySlotInMioses, mslNET, dmUNDEF);
                }
                // Example: a product whose input count is 4 yields four rows, built from GetInputs
                // with io 0, 1, 2 and 3.
                int CountInputs = DeviceMios.GetCountInputs(dm.MiosProduct);
                for (int io = 0; io < CountInputs; io++)
                {
                    Cfg_MiosSlotRow msl = new Cfg_MiosSlotRow(DeviceMios.GetInputs(dm.MiosProduct, io));
                    msl.Mios = dm;
                    TryAdd(MySlotsIn, MySlotInMioses, msl, dmUNDEF);
                }
            }
            if (MySlotOutMioses.Where(w => w.Serial.Equals(dm.Serial)).Count() == 0 || dmUNDEFOUT != null)
            {
                int CountOut = DeviceMios.GetCountOutputs(dm.MiosProduct);
                for (int io = 0; io < CountOut; io++)
                {
                    Cfg_MiosSlotRow msl = new Cfg_MiosSlotRow(DeviceMios.GetOutputs(dm.MiosProduct, io));
                    msl.Mios = dm;
                    TryAdd(MySlotsOut, MySlotOutMioses, msl, dmUNDEFOUT);
                }
            }
        }

        /// <summary>
        /// ss is the slot list, mm its module list, r the new row, and rm the placeholder being
        /// replaced (or null). Only the first call for a module finds rm in mm; later calls skip
        /// the swap but still use rm != null to look for rows to update.
        /// </summary>
        private void TryAdd(ObservableCollection<Cfg_MiosSlotRow> ss, ObservableCollection<Cfg_DeviceMios> mm, Cfg_MiosSlotRow r, Cfg_DeviceMios rm)
        {
            if (mm.Contains(rm))
            {
                mm.Remove(rm);
                // Remove followed by Add places the real module at the end of mm, not at the
                // placeholder's old position.
                if (!mm.Contains(r.Mios)) mm.Add(r.Mios);
                // Repointing the placeholder's rows to the real module makes their serial match
                // below, so those rows are updated rather than duplicated.
                foreach (Cfg_MiosSlotRow sss in ss.Where(w => w.Mios.Equals(rm)))
                {
                    sss.Mios = r.Mios;
                }
            }

            // This is the path for first-time modules: the module is added once, on its first row,
            // and later rows find it already present.
            if (!mm.Contains(r.Mios))
                mm.Add(r.Mios);


            Cfg_MiosSlotRow mslEXIST = null;
            if (rm != null)
                mslEXIST = ss.Where(w => w.Mios.Serial.Equals(r.Mios.Serial) && w.Equals(r)).FirstOrDefault();
            if (mslEXIST != null)
            {
                // UpdateFrom keeps the existing row object in the list rather than replacing it;
                // unmatched rows are appended.
                mslEXIST.UpdateFrom(r);
            }
            else
                ss.Add(r);

        }



    }
}
