/*
 * Builds the list of event rows from the devices in EvDevs and can merge rows that link through
 * matching numbers. Calc empties MyItems and creates one row per non-empty device row. In each new
 * row, input and output both point at that device row, and the device row is marked Used. Merge
 * works on whatever Calc left in MyItems. It joins a row whose input number equals another row's
 * output number.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using IXNEREN.Projects;
using IXNEREN.Share;
using static IXNEREN.Translates.TM_Text;



namespace IXNEREN.Controls
{
    public class VM_EventList : VM_BaseControl
    {
        private ObservableCollection<VM_EventRow> _MyItems = new ObservableCollection<VM_EventRow>();
        public ObservableCollection<VM_EventRow> MyItems
        {
            get { return _MyItems; }
        }

        VM_EventRow _SelectedItem;
        public VM_EventRow SelectedItem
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

        private ObservableCollection<VM_EventDev> _EvDevs = new ObservableCollection<VM_EventDev>();
        public ObservableCollection<VM_EventDev> EvDevs { get { return _EvDevs; } }

        /// <summary>
        /// Calc only sets Used to true; device rows with an empty value keep whatever Used flag
        /// they already had.
        /// </summary>
        public void Calc()
        {
            MyItems.Clear();
            foreach (VM_EventDev dv in EvDevs)
            {
                foreach (VM_EventDevRow r in dv.EvRows)
                {
                    if (r.Val.IsEmpty == false)
                    {
                        r.Used = true;
                        VM_EventRow r2 = new VM_EventRow();

                        r2.EvIn.EvDev = dv;
                        r2.EvIn.EvIdx = r.Idx;

                        r2.EvIn.EvVal = new VM_EventVal(dv.EmCommon);
                        r2.EvIn.EvVal.Val = r.Val;
                        r2.EvIn.EvVal.ValDef = r.ValDef;

                        r2.EvOut.EvDev = dv;
                        r2.EvOut.EvIdx = r.Idx;

                        r2.EvOut.EvVal = new VM_EventVal(dv.EmCommon); 
                        r2.EvOut.EvVal.Val = r.Val;
                        r2.EvOut.EvVal.ValDef = r.ValDef;

                        MyItems.Add(r2);
                    }
                }

            }//foreach VM_EventDev...
        }//public void Calc...

        /// <summary>
        /// Example: row A has output number 3 and row B has input number 3, so B takes A's input
        /// half and A is then removed. Negative numbers mean no link and are skipped.
        /// </summary>
        public void Merge()
        {
            Dictionary<int, VM_EventRow> dEth = new Dictionary<int, VM_EventRow>();
            foreach (VM_EventRow rr in MyItems)
            {
                int ee = rr.EvOut.EvVal.GetEthOutput();
                if (ee >= 0)
                {
                    // A repeated output number ends the merge before any row has been changed.
                    if (dEth.ContainsKey(ee))
                        return;
                    else
                        dEth.Add(ee, rr);
                }
            }

            List<int> rmvX = new List<int>();
            foreach (VM_EventRow r in MyItems)
            {
                int ee = r.EvIn.EvVal.GetEthInput();
                if (ee >= 0)
                {
                    if (dEth.ContainsKey(ee))
                    {
                        rmvX.Add(ee);
                        r.EvIn.EvDev = dEth[ee].EvIn.EvDev;
                        r.EvIn.EvIdx = dEth[ee].EvIn.EvIdx;
                        r.EvIn.EvVal = dEth[ee].EvIn.EvVal;
                    }
                }
            }

            // Removal happens after the loop because removing from MyItems inside its own foreach
            // would throw. The ContainsKey test skips numbers listed more than once when several
            // rows used the same output.
            foreach (int ee in rmvX)
            {
                if (dEth.ContainsKey(ee))
                {
                    MyItems.Remove(dEth[ee]);
                    dEth.Remove(ee);
                }
            }

        }


    }

}
