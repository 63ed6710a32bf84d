/*
 * Builds the Redwall branch of the event tree: a root with field 31..24 set to 15, followed by
 * 1000 unit nodes. Each unit has conditions in field 15..8 and values in field 7..0. Unit numbers
 * are written straight into array positions 1 and 2 rather than through the field object, so they
 * are laid out differently from the other fields. Conditions 0 to 8 get four value leaves each,
 * while the later condition numbers are leaves themselves. As elsewhere, each level ORs its
 * parent's bytes into a fresh array from GetBytes, and only leaves get Bytes.
 */
using System;
using System.Text;

namespace IXNEREN.Projects
{
    public static class Em_CreateInRedwall
    {
        /// <summary>
        /// Always builds 1000 units.
        /// </summary>
        public static void Redwall(Em_TreeItem tr, Em_Common ec)
        {
            Redwall(tr, ec, 1000);
        }

        /// <summary>
        /// Adds one root to tr with buscnt unit children, each expanded through CONDITION.
        /// </summary>
        static void Redwall(Em_TreeItem tr, Em_Common ec, Int32 buscnt)
        {
            Em_TreeItem ti = new Em_TreeItem();
            ti.Desc = "Redwall";
            ti.SubDesc = "UNIT ID";
            ti.Byte4 = new Em_Byte4(31, 24, 15);
            Byte[] b4tem = ti.Byte4.GetBytes();
            Em_Byte4 b2 = new Em_Byte4(23, 16, 0);
            for (int i = 0; i < buscnt; i++)
            {
                Em_TreeItem ti2 = new Em_TreeItem();
                // The value set in field 23..16 only matters as far as the direct writes below
                // leave it: positions 1 and 2 are replaced outright, not ORed.
                b2.Val = i;
                Byte[] b8 = b2.GetBytes();
                // Position 1 takes the low eight bits of i, so GetBytes must return at least three
                // bytes.
                b8[1] = (Byte)(i % 256);
                // Position 2 takes the part of i above 255, moved up to bits 6 and 7. For i = 700:
                // 700 % 256 = 188 at position 1, and 700 / 256 = 2, shifted to 128, at position 2.
                // With buscnt at 1000 the high part reaches at most 3, which gives 192 and still
                // fits a byte.
                b8[2] = (Byte)((i / 256) << 6);
                Em_Byte4.OrBytes(b8, b4tem);
                // Unlike the other branches, the label is the zero-based number itself, so the
                // first unit reads "0".
                ti2.Desc = string.Format("{0}", i);
                ti.SubItems.Add(ti2);
                CONDITION(ti2, ec, b8);
            }
            tr.SubItems.Add(ti);
        }

        /// <summary>
        /// Sets condition numbers in field 15..8 in three groups. Values 0 to 8 are inner nodes,
        /// each with four value leaves from Binary. Values 0x10 to 0x1F (16 to 31) and 32 to 40 are
        /// leaves with their own Bytes. Numbers 9 to 15 are not assigned. Every node's array is a
        /// fresh GetBytes result ORed with the unit's bytes bb.
        /// </summary>
        static void CONDITION(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "CONDITION";
            Em_Byte4 b1 = new Em_Byte4(15, 8, 0);

            Em_TreeItem ti;
            Byte[] bt;

            ti = new Em_TreeItem();
            b1.Val = 0;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = "Master alarm";
            tim.SubItems.Add(ti);
            // Binary adds leaves with values 0 to 3 in field 7..0 under this condition.
            Binary(ti, ec, bt);

            ti = new Em_TreeItem();
            b1.Val = 1;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = "Combination";
            tim.SubItems.Add(ti);
            Binary(ti, ec, bt);

            ti = new Em_TreeItem();
            b1.Val = 2;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = "Tamper";
            tim.SubItems.Add(ti);
            Binary(ti, ec, bt);

            ti = new Em_TreeItem();
            b1.Val = 3;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = "Trouble";
            tim.SubItems.Add(ti);
            Binary(ti, ec, bt);

            ti = new Em_TreeItem();
            b1.Val = 4;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = "Fault";
            tim.SubItems.Add(ti);
            Binary(ti, ec, bt);

            ti = new Em_TreeItem();
            b1.Val = 5;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = "Disqualification";
            tim.SubItems.Add(ti);
            Binary(ti, ec, bt);

            ti = new Em_TreeItem();
            b1.Val = 6;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = "Antirotation";
            tim.SubItems.Add(ti);
            Binary(ti, ec, bt);

            ti = new Em_TreeItem();
            b1.Val = 7;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = "Antimasking";
            tim.SubItems.Add(ti);
            Binary(ti, ec, bt);

            ti = new Em_TreeItem();
            b1.Val = 8;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = "Dirt";
            tim.SubItems.Add(ti);
            // Dirt, at 8, is the last condition that gets child values; from here on each
            // condition is a leaf.
            Binary(ti, ec, bt);

            ti = new Em_TreeItem();
            // From 0x10 the condition node itself is the leaf, so its bytes are stored on it and
            // no Binary call follows.
            b1.Val = 0x10;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "Far";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 0x11;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "Near";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 0x12;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "Creep";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 0x13;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "Far&Near";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 0x14;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "A1";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 0x15;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "A2";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 0x16;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "B1";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 0x17;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "B2";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 0x18;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "A11";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 0x19;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "A12";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 0x1A;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "A21";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 0x1B;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "A22";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 0x1C;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "B11";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 0x1D;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "B12";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 0x1E;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "B21";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 0x1F;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "B22";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            // A second block of leaf conditions runs in decimal from 32 to 40, which is 0x20 to
            // 0x28.
            b1.Val = 32;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "XY";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 33;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "YZ";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 34;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "XZ";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 35;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "AA";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 36;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "BA";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 37;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "ba";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 38;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "bA";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 39;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "Ba";
            tim.SubItems.Add(ti);

            ti = new Em_TreeItem();
            b1.Val = 40;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Bytes = bt;
            ti.Desc = "BB";
            tim.SubItems.Add(ti);
        }

        /// <summary>
        /// Adds the four leaves True = 0, False = 1, Direct = 2 and Change = 3 in field 7..0, each
        /// ORed with the condition's bytes.
        /// </summary>
        static void Binary(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "Value";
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
