/*
 * Builds the SICK branch of the event tree: a root whose field 31..24 is 27, ec.Sick_cnt unit
 * nodes in field 23..16, modes in 15..8 and four state leaves in 7..0. Each unit node takes its
 * prefix, label and Cfg from the matching SICK configuration in ec.Cfgs. Each level ORs its
 * parent's bytes into a fresh array.
 */
using IXNEREN.Simuland4.Devices;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Controls;

namespace IXNEREN.Projects
{
    public static class Em_CreateInSick
    {
        public static void Sick(Em_TreeItem tr, Em_Common ec)
        {
            // The configurations are matched to units by position, so sicks must hold at least
            // ec.Sick_cnt entries or sicks[i] throws. Unlike the ring branch, the root is added
            // even when the count is zero.
            var sicks = ec.Cfgs.Where(w => w is IEvent_AppSickUnit).ToArray();
            Em_TreeItem ti = new Em_TreeItem();
            ti.Desc = "SICK";
            ti.SubDesc = "UNIT";
            ti.Byte4 = new Em_Byte4(31, 24, 27);
            Byte[] b4tem = ti.Byte4.GetBytes();
            Em_Byte4 b2 = new Em_Byte4(23, 16, 0);
            for(int i = 0; i < ec.Sick_cnt; i++)
            {
                Em_TreeItem ti2 = new Em_TreeItem();
                b2.Val = i;
                Byte[] b8 = b2.GetBytes();
                Em_Byte4.OrBytes(b8, b4tem);
                ti2.DescPrefix = C_Label.GetPrefix(sicks[i]);
                // The labels collection is cast directly, so it must really be an
                // ObservableCollection<C_Label>, otherwise the cast throws InvalidCastException.
                ti2.DescLabel = C_Label.GetLabel((ObservableCollection<C_Label>)ec.DevMet.Labels, sicks[i]);
                ti2.Cfg = sicks[i];
                ti.SubItems.Add(ti2);
                UnitMode(ti2, ec, b8);
            }                
            tr.SubItems.Add(ti);
        }

        /// <summary>
        /// Mode 0 is Connection. The 14 outputs take modes 4 to 17 (ix + 4), so Output idx 1 is 4
        /// and Output idx 14 is 17, and modes 1 to 3 are not assigned.
        /// </summary>
        static void UnitMode(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "MODE";
            Em_Byte4 b1 = new Em_Byte4(15, 8, 0);
            Int32 ix;
            Em_TreeItem ti;
            Byte[] bt;

            ti = new Em_TreeItem();
            b1.Val = 0;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = "Connection";
            tim.SubItems.Add(ti);
            State(ti, ec, bt);

            for (ix = 0; ix < 14; ix++)
            {
                ti = new Em_TreeItem();
                b1.Val = ix + 4;
                bt = b1.GetBytes();
                Em_Byte4.OrBytes(bt, bb);
                ti.Desc = string.Format("Output idx {0}", ix + 1);
                tim.SubItems.Add(ti);
                State(ti, ec, bt);
            }
        }

        /// <summary>
        /// Adds the leaves True = 0, False = 1, Direct = 2 and Change = 3 in field 7..0, each ORed
        /// with the mode's bytes.
        /// </summary>
        static void State(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "STATE";
            Em_Byte4 b1 = new Em_Byte4(7, 0, 0);

            Em_TreeItem ti;
            Byte[] bt;

            ti = new Em_TreeItem();
            b1.Val = 0;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "True";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 1;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "False";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 2;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "Direct";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 3;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "Change";
            tim.SubItems.Add(ti);
        }
    }
}
