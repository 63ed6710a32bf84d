/*
 * Shows one remap row's eight bytes as two chains of selectors: one for the input half (bytes 0–3)
 * and one for the output half (bytes 4–7). The chains are built by walking the Em_Common Inp and
 * Outp trees. Setting Val reaches CheckVal through the object's own PropertyChanged handler.
 * CheckVal formats the bytes as hex, finds the tree path whose leaf Bytes equal each half, and
 * rebuilds the selectors along that path. When a selection changes, FixList descends to the first
 * leaf under it, writes that leaf's bytes into Val through ChangeVal, and rebuilds the lower
 * levels. The ignoreCheckVal flag stops that write from rebuilding the chain it came from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Projects
{
    public class VM_EventVal : VM_BaseVal
    {
        private C_Label _RowLabel;
        public C_Label RowLabel
        {
            get { return _RowLabel; }
            set { _RowLabel = value; DoPropertyChanged("RowLabel"); }
        }
        private C_Ev_Item _Inp;
        public C_Ev_Item Inp
        {
            get { return _Inp; }
            set { _Inp = value; DoPropertyChanged("Inp"); }
        }

        private C_Ev_Item _Outp;
        public C_Ev_Item Outp
        {
            get { return _Outp; }
            set { _Outp = value; DoPropertyChanged("Outp"); }
        }

        private C_Ev_Item _Devices;
        public C_Ev_Item Devices
        {
            get { return _Devices; }
            set { _Devices = value; DoPropertyChanged("Devices"); }
        }

        private string _InString;
        public string InString
        {
            get { return _InString; }
            set { _InString = value; DoPropertyChanged("InString"); }
        }
        private string _OutString;
        public string OutString
        {
            get { return _OutString; }
            set { _OutString = value; DoPropertyChanged("OutString"); }
        }
        private string _BytesString;
        public string BytesString
        {
            get { return _BytesString; }
            set { _BytesString = value; DoPropertyChanged("BytesString"); }
        }

        /// <summary>
        /// ec supplies the Inp and Outp trees that are searched and rendered. It must be set before
        /// Val holds a row.
        /// </summary>
        public Em_Common ec;

        public VM_EventVal(Em_Common ec1)
        {
            // The handler is attached before Inp and Outp are assigned, so their notifications
            // pass through it, but it reacts only to Val and ValDef.
            PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(my_PropertyChanged);
            Inp = new C_Ev_Item();
            Outp = new C_Ev_Item();
            ec = ec1;
        }

        private void my_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Val"))
            {
                // IsChanged is recomputed when either side changes; only a Val change re-parses
                // the bytes.
                IsChanged = !object.Equals(Val, ValDef);
                CheckVal();
                return;
            }
            if (e.PropertyName.Equals("ValDef"))
            {
                IsChanged = !object.Equals(ValDef, Val);
                return;
            }
        }

        /// <summary>
        /// Assumes Val holds a RemapRow. When byte 0 equals 3, bytes 1 and 2 are read as a
        /// big-endian 16-bit number; for example 03 01 2C gives 0x012C = 300. Otherwise the result
        /// is -1.
        /// </summary>
        public int GetEthInput()
        {
            RemapRow rr = (RemapRow)Val;
            byte bType = rr.RowBytes[0];
            if (bType != 3) return -1;
            int src = (rr.RowBytes[1] << 8) | (int)rr.RowBytes[2];
            return src;
        }
        /// <summary>
        /// Same decoding as GetEthInput, applied to the output half: byte 4 is the type, and bytes
        /// 5 and 6 hold the number.
        /// </summary>
        public int GetEthOutput()
        {
            RemapRow rr = (RemapRow)Val;
            byte bType = rr.RowBytes[4];
            if (bType != 3) return -1;
            int dst = (rr.RowBytes[5] << 8) | (int)rr.RowBytes[6];
            return dst;
        }

        private void CheckVal()
        {
            RemapRow rr = (RemapRow)Val;
            if (rr==null) return;

            StringBuilder sb = new StringBuilder();
            // Example: bytes 01 through 08 format as "01:02:03:04: 05:06:07:08", with an extra
            // space before the fifth byte marking the start of the output half.
            for (int i = 0; i < rr.RowBytes.Length; i++)
            {
                if (i>0) sb.Append(":");
                if (i==4) sb.Append(" ");
                sb.AppendFormat("{0:X2}", rr.RowBytes[i]);
            }
            BytesString = sb.ToString();

            // The hex text is built before this check, so BytesString still refreshes during a
            // ChangeVal write.
            if (ignoreCheckVal)
            {
                return;
            }

            // Copying the two halves assumes RowBytes holds at least eight bytes.
            byte[] bFirst = new byte[4], bSecond = new byte[4];
            for (int k = 0; k < 4; k++)
            {
                bFirst[k] = rr.RowBytes[k];
                bSecond[k] = rr.RowBytes[k + 4];
            }

            List<int> ii = new List<int>();
            ii.Clear();
            ClearList(Inp);
            if (FindBytes(ii, bFirst, ec.Inp))
            {
                // FindBytes appends indices from the leaf upward, so the list is reversed to run
                // root to leaf. Example: a match at SubItems[2].SubItems[1] yields [1,2], which
                // becomes [2,1].
                ii.Reverse();
                CreateList(0, ii, ec.Inp, Inp);
            }
            else
            {
                // With no match, the path [0] builds only the top selector with its first entry
                // chosen, and Val itself is left unchanged.
                ii.Clear(); 
                ii.Add(0);
                CreateList(0, ii, ec.Inp, Inp);
            }

            ii.Clear();
            ClearList(Outp);
            if (FindBytes(ii, bSecond, ec.Outp))
            {
                ii.Reverse();
                CreateList(0, ii, ec.Outp, Outp);
            }
            else
            {
                ii.Clear(); 
                ii.Add(0);
                CreateList(0, ii, ec.Outp, Outp);
            }

            InString = GetString(Inp);
            OutString = GetString(Outp);
        }
        /// <summary>
        /// Joins the selected entry's label at each level with ":". Labels A and B give "A:B" once
        /// the trailing colon is removed. This requires at least one level and a valid
        /// SelectedIndex at each level.
        /// </summary>
        private string GetString(C_Ev_Item c)
        {
            StringBuilder sb = new StringBuilder();
            foreach (C_Ev_Item ci in c.MyItems)
                sb.AppendFormat("{0}:", ci.MyItems[ci.SelectedIndex].Label);

            sb.Remove(sb.Length - 1, 1);
            return sb.ToString();
        }

        bool ignoreCheckVal=false;
        /// <summary>
        /// The target half is chosen by reference to Inp or Outp. Raising "Val" updates IsChanged
        /// and BytesString, while the flag keeps CheckVal from rebuilding the lists.
        /// </summary>
        private void ChangeVal(C_Ev_Item dst, byte[] bb)
        {
            ignoreCheckVal = true;
            RemapRow rr = (RemapRow)Val;
            if (rr != null)
            {
                if (dst == Inp)
                {
                    for (int k = 0; k < 4; k++)
                    {
                        rr.RowBytes[k] = bb[k];
                    }
                    Val = rr;
                    InString = GetString(Inp);
                }
                else if (dst == Outp)
                {
                    for (int k = 0; k < 4; k++)
                    {
                        rr.RowBytes[k + 4] = bb[k];
                    }
                    Val = rr;
                    OutString = GetString(Outp);
                }
            }
            DoPropertyChanged("Val");
            ignoreCheckVal = false;
        }

        /// <summary>
        /// A freshly created delegate removes the earlier subscription, because delegates with the
        /// same target and method compare equal.
        /// </summary>
        private void ClearList(C_Ev_Item ci)
        {
            for (int i = 0; i < ci.MyItems.Count; i++)
                ci.MyItems[i].PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(io_PropertyChanged);
            ci.MyItems.Clear();
        }

        /// <summary>
        /// ceii records every option entry created, so that a tree item's Desc change can be found
        /// by Tag and relabelled.
        /// </summary>
        List<C_Ev_Item> ceii = new List<C_Ev_Item>();
        /// <summary>
        /// At level lev, this adds one selector labelled with the node's SubDesc and offering the
        /// node's children, selects ii[lev], and recurses into the selected child. It stops once
        /// lev reaches ii.Count.
        /// </summary>
        private void CreateList(int lev, List<int> ii, Em_TreeItem ti, C_Ev_Item ci)
        {
            if (lev >= ii.Count) return;
            C_Ev_Item cei = new C_Ev_Item();
            cei.Label = ti.SubDesc;
            ci.MyItems.Add(cei);
            for (int j = 0; j < ti.SubItems.Count; j++)
            {
                Em_TreeItem ti2 = ti.SubItems[j];
                C_Ev_Item cei2 = new C_Ev_Item();
                // Handlers are added on every rebuild and never removed, and ceii keeps growing;
                // every match by Tag is relabelled.
                ti2.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(si_PropertyChanged);
                cei2.Label = ti2.Desc;
                // Options whose tree item has no Cfg get their button disabled.
                cei2.IsButtonEnabled = ti2.Cfg != null;
                cei2.Tag = ti2;
                ceii.Add(cei2);
                cei.MyItems.Add(cei2);
            }

            // The selection is set before io_PropertyChanged is attached, so building a level does
            // not trigger FixList.
            cei.SelectedIndex = ii[lev];
            cei.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(io_PropertyChanged);
            CreateList(lev + 1, ii, ti.SubItems[cei.SelectedIndex], ci);
        }

        private void si_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Desc"))
            {
                if (!(sender is Em_TreeItem)) return;
                Em_TreeItem ti = (Em_TreeItem)sender;
                foreach (C_Ev_Item cei in ceii.Where(w => w.Tag == sender))
                    cei.Label = ti.Desc;
                InString = GetString(Inp);
                OutString = GetString(Outp);
            }
        }

        private void io_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!e.PropertyName.Equals("SelectedIndex")) return;
            // The sender's position in Inp, or failing that in Outp, is both which chain it
            // belongs to and its level in that chain.
            int k = Inp.MyItems.IndexOf((C_Ev_Item)sender);
            if (k >= 0)
            {
                FixList(k, ec.Inp, Inp);
                return;
            }
            k = Outp.MyItems.IndexOf((C_Ev_Item)sender);
            if (k >= 0)
            {
                FixList(k, ec.Outp, Outp);
            }

        }
        /// <summary>
        /// Example: with the chain at [1,2], a change at level 0 starts ii as [1] at
        /// src.SubItems[1]. It then appends 0 and descends until it reaches a node with Bytes,
        /// giving for example [1,0,0]. Levels below lev are removed and rebuilt from the node
        /// chosen at lev.
        /// </summary>
        private void FixList(int lev, Em_TreeItem src, C_Ev_Item dst)
        {
            List<int> ii = new List<int>();
            Em_TreeItem ti = src;
            for (int j = 0; j <= lev; j++)
            {
                int k = dst.MyItems[j].SelectedIndex;
                ii.Add(k);
                ti = ti.SubItems[k];
            }

            Em_TreeItem ti2 = ti;

            while (true)
            {
                if (ti.Bytes != null)
                {
                    ChangeVal(dst, ti.Bytes);
                    break;
                }
                // A node without Bytes must have children; otherwise no leaf can be reached and
                // this throws.
                if (ti.SubItems.Count == 0) throw new Exception("ERROR FixList, ti2.SubItems.Count == 0");
                ii.Add(0);
                ti = ti.SubItems[0];
            }

            for (int j = dst.MyItems.Count - 1; j > lev; j--)
            {
                dst.MyItems[j].PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(io_PropertyChanged);
                dst.MyItems.RemoveAt(j);
            }

            CreateList(lev + 1, ii, ti2, dst);
            InString = GetString(Inp);
            OutString = GetString(Outp);
        }


        /// <summary>
        /// Depth-first search: each child's descendants are searched before the child's own Bytes
        /// are compared, and the first match wins. Indices are appended leaf-first as the recursion
        /// unwinds.
        /// </summary>
        private bool FindBytes(List<int> ii, byte[] bb, Em_TreeItem ti)
        {
            for (int i = 0; i < ti.SubItems.Count; i++)
            {
                Em_TreeItem ti2 = ti.SubItems[i];
                if (FindBytes(ii, bb, ti2))
                {
                    ii.Add(i);
                    return true;
                }
                if (ti2.Bytes != null && ti2.Bytes.SequenceEqual(bb))
                {
                    ii.Add(i);
                    return true;
                }
            }
            return false;
        }


    }
}
