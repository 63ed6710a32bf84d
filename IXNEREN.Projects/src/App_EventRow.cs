/*
 * Models an event as an input side and an output side, each a VM_EventRowBoth. Each side points at
 * an event device, an index into that device's rows, and a value. The displayed name is resolved
 * through the device: the row whose Idx equals EvIdx supplies its label text, and setting the name
 * writes into that label. The EvDev and EvIdx setters also announce EvName, because the name
 * depends on both.
 */
using System;
using System.Linq;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Projects
{
    public class VM_EventRow : VM_Base
    {
        public VM_EventRow()
        {
        }

        /// <summary>
        /// Both sides are created eagerly and exposed read-only, so EvIn and EvOut are never null.
        /// </summary>
        private VM_EventRowBoth _EvIn = new VM_EventRowBoth();
        public VM_EventRowBoth EvIn
        {
            get { return _EvIn; }
        }
        private VM_EventRowBoth _EvOut = new VM_EventRowBoth();
        public VM_EventRowBoth EvOut
        {
            get { return _EvOut; }
        }


    }

    public class VM_EventRowBoth : VM_Base
    {
        public VM_EventRowBoth()
        {
        }

        private VM_EventDev _EvDev;
        public VM_EventDev EvDev
        {
            get { return _EvDev; }
            set { _EvDev = value; DoPropertyChanged("EvDev"); DoPropertyChanged("EvName"); }
        }

        /// <summary>
        /// With the -1 default, no row matches unless a row has Idx -1, and EvName falls back to
        /// the stored name.
        /// </summary>
        private int _EvIdx=-1;
        public int EvIdx
        {
            get { return _EvIdx; }
            set { _EvIdx = value; DoPropertyChanged("EvIdx"); DoPropertyChanged("IdxString"); DoPropertyChanged("EvName"); }
        }
        public string IdxString
        {
            get { return EvIdx.ToString(); }
        }
        private VM_EventVal _EvVal;
        public VM_EventVal EvVal
        {
            get { return _EvVal; }
            set { _EvVal = value; DoPropertyChanged("EvVal"); }
        }


        /// <summary>
        /// Fallback name, returned whenever there is no device or no row with a matching index.
        /// </summary>
        string _EvName = "bez nazvu";
        public string EvName
        {
            get
            {
                if (EvDev != null)
                {
                    // SingleOrDefault throws InvalidOperationException if two rows share the same
                    // Idx, so indices must be unique within EvRows.
                    VM_EventDevRow vedr = EvDev.EvRows.Where(w => w.Idx.Equals(EvIdx)).SingleOrDefault();
                    if (vedr != null) return vedr.EvLabel.Text;
                }
                return _EvName;
            }
            set
            {
                // The local copy is updated even when a matching row takes the text. If the device
                // or index later stops matching, the last name set is what is returned.
                _EvName = value;
                if (EvDev != null)
                {
                    VM_EventDevRow vedr = EvDev.EvRows.Where(w => w.Idx.Equals(EvIdx)).SingleOrDefault();
                    if (vedr != null) vedr.EvLabel.Text = value;
                }
                DoPropertyChanged("EvName");
            }
        }


    }
}
