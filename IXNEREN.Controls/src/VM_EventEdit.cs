/*
 * Edits one event row whose input and output halves each point at a device, a row index on that
 * device and a value. Choosing a device through SelectedDevIn or SelectedDevOut runs FixIdx on the
 * matching half of Row. FixIdx takes the new index and value from RowDef when the device matches
 * one of RowDef's devices, and otherwise from the device's first unused row. Setting Row copies
 * its devices into both selections, which runs FixIdx against the previously selected devices.
 * Row, RowDef and the two selections are therefore shared state that has to be set consistently.
 */
using IXNEREN.Projects;
using IXNEREN.Simuland4.Devices;
using System;
using System.Linq;

namespace IXNEREN.Controls
{
    public class VM_EventEdit : VM_BaseForm    // view model - datovy model
    {
        private VM_EventList _EvList;
        public VM_EventList EvList { get { return _EvList; } set { _EvList = value; DoPropertyChanged("EvList"); } }

        private VM_EventDev _SelectedDevIn;
        /// <summary>
        /// The previous selection is kept before assignment so FixIdx can look up the half's
        /// current index on the old device; nothing is reindexed while Row is null.
        /// </summary>
        public VM_EventDev SelectedDevIn { get { return _SelectedDevIn; } set { VM_EventDev dvOld = _SelectedDevIn; _SelectedDevIn = value; if (Row != null) FixIdx(Row.EvIn, dvOld, SelectedDevIn); DoPropertyChanged("SelectedDevIn"); } }

        private VM_EventDev _SelectedDevOut;
        public VM_EventDev SelectedDevOut { get { return _SelectedDevOut; } set { VM_EventDev dvOld = _SelectedDevOut; _SelectedDevOut = value; if (Row != null) FixIdx(Row.EvOut, dvOld, SelectedDevOut); DoPropertyChanged("SelectedDevOut"); } }

        private VM_EventRow _Row;
        public VM_EventRow Row
        {
            get { return _Row; }
            set
            {
                VM_EventRow r1 = _Row;
                // _Row is assigned before the selections change, so the FixIdx calls made by the
                // two setters below act on the halves of the new row.
                _Row = value;
                if (_Row != null)
                {
                    SelectedDevIn = _Row.EvIn.EvDev;
                    SelectedDevOut = _Row.EvOut.EvDev;
                }

                DoPropertyChanged("Row");
            }
        }//VM_EventRow Row...

        private VM_EventRow _RowDef;
        public VM_EventRow RowDef { get { return _RowDef; } set { _RowDef = value; DoPropertyChanged("RowDef"); } }

        /// <summary>
        /// Reassigns the device, index and value of half b (Row.EvIn or Row.EvOut) after its device
        /// changed from devOld to devNew. If devOld is set but holds no row whose Idx equals
        /// b.EvIdx, the method returns and leaves b untouched. Otherwise EvIdx is first set to -1,
        /// and it stays -1 when devNew is null or has no free row.
        /// </summary>
        private void FixIdx(VM_EventRowBoth b, VM_EventDev devOld, VM_EventDev devNew)
        {
            if (devOld != null)
            {
                var s1 = devOld.EvRows.Where(w => w.Idx.Equals(b.EvIdx)).SingleOrDefault();

                if (s1 == null)
                    return;

                VM_EventRowBoth r1 = (b == Row.EvIn ? Row.EvOut : Row.EvIn);
            }

            b.EvIdx = -1;
            if (devNew != null)
            {
                if (RowDef != null)
                {
                    // When devNew is RowDef's device on the same side, that side's index and a
                    // clone of its value are restored. When devNew is RowDef's device on the
                    // opposite side, that index is taken but the value starts cleared.
                    if (b == Row.EvIn)
                    {
                        if (RowDef.EvIn.EvDev == devNew)
                        {
                            b.EvDev = RowDef.EvIn.EvDev;
                            b.EvIdx = RowDef.EvIn.EvIdx;
                            b.EvVal = new VM_EventVal(b.EvDev.EmCommon);
                            b.EvVal.Val = (RowDef.EvIn.EvVal.Val as RemapRow).Clone();
                            b.EvVal.ValDef = RowDef.EvIn.EvVal.ValDef;
                            return;
                        }
                        else if (RowDef.EvOut.EvDev == devNew)
                        {
                            b.EvDev = RowDef.EvOut.EvDev;
                            b.EvIdx = RowDef.EvOut.EvIdx;
                            b.EvVal = new VM_EventVal(b.EvDev.EmCommon);
                            b.EvVal.Val = RemapRow.Cleared();
                            b.EvVal.ValDef = RowDef.EvOut.EvVal.ValDef;
                            return;
                        }
                    }
                    else if (b == Row.EvOut)
                    {
                        if (RowDef.EvOut.EvDev == devNew)
                        {
                            b.EvDev = RowDef.EvOut.EvDev;
                            b.EvIdx = RowDef.EvOut.EvIdx;
                            b.EvVal = new VM_EventVal(b.EvDev.EmCommon);
                            b.EvVal.Val = (RowDef.EvOut.EvVal.Val as RemapRow).Clone();
                            b.EvVal.ValDef = RowDef.EvOut.EvVal.ValDef;
                            return;
                        }
                        else if (RowDef.EvIn.EvDev == devNew)
                        {
                            b.EvDev = RowDef.EvIn.EvDev;
                            b.EvIdx = RowDef.EvIn.EvIdx;
                            b.EvVal = new VM_EventVal(b.EvDev.EmCommon);
                            b.EvVal.Val = RemapRow.Cleared();
                            b.EvVal.ValDef = RowDef.EvIn.EvVal.ValDef;
                            return;
                        }
                    }
                }

                // Fallback: the first row of devNew not marked Used; b's new value is built from a
                // clone of that row's value.
                var dr = devNew.EvRows.Where(w => w.Used == false).FirstOrDefault();

                if (dr == null)
                    return;

                b.EvDev = devNew;
                b.EvIdx = dr.Idx;
                b.EvVal = new VM_EventVal(b.EvDev.EmCommon);
                b.EvVal.Val = (RemapRow)dr.Val.Clone();
                b.EvVal.ValDef = dr.ValDef;
            }//if devNew != null...
        }//public void FixIdx...

    }//public class VM_EventEdit : VM_BaseForm...
}
