/*
 * Builds the R62 branch of the event tree: bus/unit nodes under a root whose field 31..24 is 15,
 * four modes per unit in 15..8, and leaves numbered in 7..0. Each child ORs its parent's bytes
 * into its own fresh array, and only leaves get Bytes.
 */
using System;
using System.Text;

namespace IXNEREN.Projects
{
    public static class Em_CreateInR62
    {
        /// <summary>
        /// Uses a single bus with both flags false, so the branch has exactly eight units.
        /// </summary>
        public static void R62(Em_TreeItem tr, Em_Common ec)
        {
            R62(tr, ec, 1, false, false);
        }


        /// <summary>
        /// Adds one root to tr with buscnt × 8 children. The running number i goes into field
        /// 23..16, and its label is split into bus and unit.
        /// </summary>
        static void R62(Em_TreeItem tr, Em_Common ec, Int32 buscnt, Boolean enable_inputs, Boolean enable_connections)
        {
            Em_TreeItem ti = new Em_TreeItem();
            ti.Desc = "R62";
            ti.SubDesc = "BUS / UNIT";
            ti.Byte4 = new Em_Byte4(31, 24, 15);
            Byte[] b4tem = ti.Byte4.GetBytes();
            Em_Byte4 b2 = new Em_Byte4(23, 16, 0);
            for (int i = 0; i < buscnt * 8; i++)
            {
                Em_TreeItem ti2 = new Em_TreeItem();
                b2.Val = i;
                Byte[] b8 = b2.GetBytes();
                Em_Byte4.OrBytes(b8, b4tem);
                // For i = 10 the label is "2 / 3": 10 / 8 + 1 = 2 and 10 % 8 + 1 = 3.
                ti2.Desc = string.Format("{0} / {1}", i / 8 + 1, i % 8 + 1);
                ti.SubItems.Add(ti2);
                Mode(ti2, ec, b8, enable_inputs, enable_connections);
            }
            tr.SubItems.Add(ti);
        }

        /// <summary>
        /// Assigns mode numbers 0 to 3 in field 15..8. Three of the modes lead to 64 rows, and mode
        /// 1 leads to three state leaves instead.
        /// </summary>
        static void Mode(Em_TreeItem tim, Em_Common ec, Byte[] bb, Boolean enable_inputs, Boolean enable_connections)
        {
            tim.SubDesc = "MODE";
            Em_Byte4 b1 = new Em_Byte4(15, 8, 0);

            Em_TreeItem ti;
            Byte[] bt;

            ti = new Em_TreeItem();
            b1.Val = 0;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = "Value change";
            tim.SubItems.Add(ti);
            ROW(ti, ec, bt);

            ti = new Em_TreeItem();
            b1.Val = 1;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = "Unit active";
            tim.SubItems.Add(ti);
            STATE(ti, ec, bt);

            ti = new Em_TreeItem();
            b1.Val = 2;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = "1 ==";
            tim.SubItems.Add(ti);
            ROW(ti, ec, bt);

            ti = new Em_TreeItem();
            b1.Val = 3;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = "2 ==";
            tim.SubItems.Add(ti);
            ROW(ti, ec, bt);
        }

        /// <summary>
        /// Adds 64 leaves numbered 0 to 63 in field 7..0, labelled 1 to 64.
        /// </summary>
        static void ROW(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "ROW";
            Em_Byte4 b1 = new Em_Byte4(7, 0, 0);
            Em_TreeItem ti;
            Byte[] bt;
            for (int ix = 0; ix < 64; ix++)
            {
                ti = new Em_TreeItem();
                b1.Val = ix;
                bt = b1.GetBytes();
                Em_Byte4.OrBytes(bt, bb);
                ti.Bytes = bt;
                ti.Desc = string.Format("{0}", ix + 1);
                tim.SubItems.Add(ti);
            }
        }

        /// <summary>
        /// Adds three leaves in field 7..0: True = 0, False = 1 and Change = 2.
        /// </summary>
        static void STATE(Em_TreeItem tim, Em_Common ec, Byte[] bb)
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
            ti.Desc = "Change";
            tim.SubItems.Add(ti);
        }
    }
}
