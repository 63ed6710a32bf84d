/*
 * Builds the LAN-RING branch of the event tree. It makes one channel per ring configuration found
 * in ec.Cfgs, under a root whose field 31..24 is 5, with the channel number in field 23..16. Each
 * channel has mode leaves in field 15..8. Only "Direct" has children: the two active states in
 * field 7..0. Each level ORs its parent's bytes into a fresh array.
 */
using IXNEREN.Simuland4.Devices;
using System;
using System.Linq;
using System.Text;
using System.Windows.Controls;


namespace IXNEREN.Projects
{
    public static class Em_CreateInRing
    {
        public static void Ring(Em_TreeItem tr, Em_Common ec)
        {
            // Only the configurations that implement IEvent_Ring count; with none, nothing is
            // added to tr at all.
            IKey[] rings = ec.Cfgs.Where(w => w is IEvent_Ring).ToArray();
            if (rings.Length == 0)
                return;
            Em_TreeItem ti = new Em_TreeItem();
            ti.Desc = "LAN-RING";
            ti.SubDesc = "CHANNEL";
            ti.Byte4 = new Em_Byte4(31, 24, 5);
            Byte[] b4tem = ti.Byte4.GetBytes();
            Em_Byte4 b2 = new Em_Byte4(23, 16, 0);
            for (int i = 0; i < rings.Length; i++)
            {
                Em_TreeItem ti2 = new Em_TreeItem();
                b2.Val = i;
                Byte[] b8 = b2.GetBytes();
                Em_Byte4.OrBytes(b8, b4tem);
                // A single ring is labelled "MAIN". With two or more, they are labelled "RING 1",
                // "RING 2" and so on from the zero-based i.
                if (rings.Length == 1)
                    ti2.Desc = "MAIN";
                else
                    ti2.Desc = string.Format("RING {0}", i + 1);
                ti.SubItems.Add(ti2);
                LinkMode(ti2, ec, b8);
            }
            tr.SubItems.Add(ti);
        }

        /// <summary>
        /// Close (0) and Open (1) are leaves. Direct (2) gets no Bytes of its own and leads to
        /// ACTIVE. Change (3) appears only when ec.Ring_enable_change is set.
        /// </summary>
        static void LinkMode(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "MODE";
            Em_Byte4 b1 = new Em_Byte4(15, 8, 0);

            Em_TreeItem ti;
            Byte[] bt;

            ti = new Em_TreeItem();
            b1.Val = 0;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "Close";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 1;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "Open";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 2;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = "Direct";
            tim.SubItems.Add(ti);
            ACTIVE(ti, ec, bt);

            if (ec.Ring_enable_change)
            {
                ti = new Em_TreeItem();
                b1.Val = 3;
                bt = b1.GetBytes();
                Em_Byte4.OrBytes(bt, bb);
                ti.Bytes = bt;
                ti.Desc = "Change";
                tim.SubItems.Add(ti);
            }
        }

        /// <summary>
        /// Adds the two leaves Closed = 0 and Opened = 1 in field 7..0 under Direct.
        /// </summary>
        static void ACTIVE(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "ACTIVE";

            Em_Byte4 b1 = new Em_Byte4(7, 0, 0);

            Em_TreeItem ti;
            Byte[] bt;

            ti = new Em_TreeItem();
            b1.Val = 0;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "Closed";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 1;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "Opened";
            tim.SubItems.Add(ti);

        }
    }
}
