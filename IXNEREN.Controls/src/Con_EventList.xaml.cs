/*
 * Manages a list of events, each linking an input row on one device to an output row on the same
 * or another device, and keeps those device rows in step with the list. Adding or editing opens
 * Form_EventEditRow, and on confirmation the chosen device rows receive merged values. When two
 * devices are involved, they are joined through a channel that no other list row uses. Removing an
 * event clears its device rows, and closing with save opens the writing dialog.
 */
#nullable enable
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Interaction logic for Con_EventList.xaml
    /// </summary>
    public partial class Con_EventList : UserControl, I_Close
    {
        /// <summary>
        /// Set by both close methods and never reset here.
        /// </summary>
        public bool IsClosed = false;

        public Con_EventList()
        {
            InitializeComponent();
        }

        public VM_EventList VM { get { return x_VM; } }

        private void x_DataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var rSelected = x_VM.SelectedItem;
            if (rSelected == null) return;

            VM_EventRow rNew = new VM_EventRow();
            rNew.EvIn.EvDev = rSelected.EvIn.EvDev;
            rNew.EvOut.EvDev = rSelected.EvOut.EvDev;

            // The dialog edits rNew while RowDef holds the current event; rSelected is changed
            // only after a confirmed close.
            var w = new Form_EventEditRow() { Owner=Owner, VM={ EvList = this.VM, RowDef = rSelected, Row = rNew } };
            w.ShowDialog();

            if (!w.VM.IsClosed) return;


            // Single throws unless exactly one device row has the event's index, so each side of
            // an event must point to an existing row.
            var rIn = rSelected.EvIn.EvDev.EvRows.Where(w => w.Idx.Equals(rSelected.EvIn.EvIdx)).Single();
            var rOut = rSelected.EvOut.EvDev.EvRows.Where(w => w.Idx.Equals(rSelected.EvOut.EvIdx)).Single();


            // The old values are kept so they can be put back if no free channel is found below.
            var oInVal = rIn.Val;
            var oOutVal = rOut.Val;
            bool oInUsed = rIn.Used;
            bool oOutUsed = rOut.Used;

            // The old rows are freed first so the edited event may reuse the same device rows.
            rIn.Val = RemapRow.Cleared();
            rOut.Val = RemapRow.Cleared();

            rIn.Used = false;
            rOut.Used = false;


            // Maps each network channel already used by another list row to that row. A same-device row
            // is keyed by its output value, a two-device row by its input side; keys below zero
            // and repeated keys are skipped.
            Dictionary<int, VM_EventRow> dict = new Dictionary<int, VM_EventRow>();
            foreach (VM_EventRow rTemp in VM.MyItems)
            {
                // The edited row is skipped so its current channel counts as free again.
                if (rTemp == rSelected) continue;

                int iKey = -1;

                if (rTemp.EvIn.EvDev == rTemp.EvOut.EvDev)
                {
                    iKey = rTemp.EvOut.EvVal.GetEthOutput();
                }
                else
                {
                    iKey = rTemp.EvIn.EvVal.GetEthOutput();
                }

                if ((iKey >= 0) && (!dict.ContainsKey(iKey)))
                {
                    dict.Add(iKey, rTemp);
                }
            }



            var rInNew = rNew.EvIn.EvDev.EvRows.Where(w => w.Idx.Equals(rNew.EvIn.EvIdx)).Single();
            var rOutNew = rNew.EvOut.EvDev.EvRows.Where(w => w.Idx.Equals(rNew.EvOut.EvIdx)).Single();
            // Both sides on one device: only the input row is written, holding the merge of the
            // input and output values.
            if (rNew.EvIn.EvDev == rNew.EvOut.EvDev)
            {

                //from one device
                rInNew.Val = RemapRow.Merge((RemapRow)rNew.EvIn.EvVal.Val, (RemapRow)rNew.EvOut.EvVal.Val);
                rInNew.Used = true;
            }
            else
            {
                // A negative result is taken to mean no channel is free.
                int iKeyNew = RemapRow.GetEthEmpty(dict.Keys.ToArray());

                //from two devices
                if (iKeyNew < 0)
                {
                    // Restores the freed rows and leaves rSelected as it was.
                    rIn.Val = oInVal;
                    rOut.Val = oOutVal;
                    rIn.Used = oInUsed;
                    rOut.Used = oOutUsed;
                    return;
                }

                // The same channel joins both rows. For example, if GetEthEmpty returns 3, the
                // input row gets NewEthOut(3) merged in and the output row gets NewEthIn(3).
                rInNew.Val = RemapRow.Merge((RemapRow)rNew.EvIn.EvVal.Val, RemapRow.NewEthOut(iKeyNew));
                rInNew.Used = true;

                rOutNew.Val = RemapRow.Merge(RemapRow.NewEthIn(iKeyNew), (RemapRow)rNew.EvOut.EvVal.Val);
                rOutNew.Used = true;
            }


            // The selected row object stays in the list and takes over the new sides; rNew itself
            // is dropped.
            rSelected.EvIn.EvDev = rNew.EvIn.EvDev;
            rSelected.EvIn.EvIdx = rNew.EvIn.EvIdx;
            rSelected.EvIn.EvVal = rNew.EvIn.EvVal;

            rSelected.EvOut.EvDev = rNew.EvOut.EvDev;
            rSelected.EvOut.EvIdx = rNew.EvOut.EvIdx;
            rSelected.EvOut.EvVal = rNew.EvOut.EvVal;
        }

        public Window Owner { get; set; }
        public void CmdEventAdd()
        {
            // Needs at least one device; both sides of the new event start on the first one.
            if (VM.EvDevs.Count() == 0) return;
            var rda = VM.EvDevs[0];

            // Same channel map as in the edit handler, but over every row, since none is being
            // replaced.
            Dictionary<int, VM_EventRow> dict = new Dictionary<int, VM_EventRow>();
            foreach (VM_EventRow rTemp in VM.MyItems)
            {
                int iKey = -1;

                if (rTemp.EvIn.EvDev == rTemp.EvOut.EvDev)
                {
                    iKey = rTemp.EvOut.EvVal.GetEthOutput();
                }
                else
                {
                    iKey = rTemp.EvIn.EvVal.GetEthOutput();
                }

                if ((iKey >= 0) && (!dict.ContainsKey(iKey)))
                {
                    dict.Add(iKey, rTemp);
                }
            }




            VM_EventRow rNew = new VM_EventRow();

            rNew.EvIn.EvDev = rda;
            rNew.EvOut.EvDev = rda;


            var w = new Form_EventEditRow() { Owner=Owner, VM = { EvList = this.VM, Row = rNew } };
            w.ShowDialog();
            if (!w.VM.IsClosed) return;



            var rIn = rNew.EvIn.EvDev.EvRows.Where(w => w.Idx.Equals(rNew.EvIn.EvIdx)).Single();
            var rOut = rNew.EvOut.EvDev.EvRows.Where(w => w.Idx.Equals(rNew.EvOut.EvIdx)).Single();
            if (rNew.EvIn.EvDev == rNew.EvOut.EvDev)
            {

                //from one device
                rIn.Val = RemapRow.Merge((RemapRow)rNew.EvIn.EvVal.Val, (RemapRow)rNew.EvOut.EvVal.Val);
                rIn.Used = true;
            }
            else
            {
                int iKeyNew = RemapRow.GetEthEmpty(dict.Keys.ToArray());

                //from two devices
                if (iKeyNew < 0) return;

                rIn.Val = RemapRow.Merge((RemapRow)rNew.EvIn.EvVal.Val, RemapRow.NewEthOut(iKeyNew));
                rIn.Used = true;

                rOut.Val = RemapRow.Merge(RemapRow.NewEthIn(iKeyNew), (RemapRow)rNew.EvOut.EvVal.Val);
                rOut.Used = true;
            }




            // The event is added only after its device rows were written.
            VM.MyItems.Add(rNew);
        }
        public void CmdEventRemove()
        {
            VM_EventRow rSelected = x_VM.SelectedItem;
            if (rSelected == null) return;


            var rIn = rSelected.EvIn.EvDev.EvRows.Where(w => w.Idx.Equals(rSelected.EvIn.EvIdx)).Single();
            var rOut = rSelected.EvOut.EvDev.EvRows.Where(w => w.Idx.Equals(rSelected.EvOut.EvIdx)).Single();

            rIn.Val = RemapRow.Cleared();
            rOut.Val = RemapRow.Cleared();

            rIn.Used = false;
            rOut.Used = false;

            VM.MyItems.Remove(rSelected);
        }

        private void Save()
        {
            var w = new Form_EventWriting() { Owner = Owner, x_VM = { EventList = VM } };
            w.ShowDialog();

            if (!w.x_VM.IsClosed) return;
        }

        public bool Close(bool save)
        {
            // Always reports success; with save set, the writing dialog is shown first.
            if (save) Save();

            IsClosed = true;
            return true;
        }
        public bool CloseForced()
        {
            IsClosed = true;
            return true;
        }

        /// <summary>
        /// Fixed answers: the list always counts as saveable, modified and closable.
        /// </summary>
        public bool IsSaveable { get { return true; } }
        public bool IsModified { get { return true; } }
        public bool CanClose { get { return true; } }
    }
}
