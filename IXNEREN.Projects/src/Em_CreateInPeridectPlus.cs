/*
 * Builds the PERIDECT PLUS branch of an event tree: a node per unit, ten mode nodes under each
 * unit, then states, indexes and finally four value leaves. Each level takes a fresh array from
 * its own Em_Byte4 field and ORs the parent's array into it, so a leaf's Bytes hold every field
 * set along its path. For the state-based modes those fields are: 31..24 fixed at 28, the unit in
 * 19..16, the mode in 15..12, the state in 11..10, the value in 9..8, and the index split across
 * 7..0 and 23..20. Only leaves get Bytes; inner nodes carry only Desc and SubDesc text.
 */
using System;
using System.Linq;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Projects
{
    public static class Em_CreateInPeridectPlus
    {
        /// <summary>
        /// Leaf labels that Value places at positions 0 to 3 of field 9..8, in this order.
        /// </summary>
        static string[] Values = new string[] { "True", "False", "Direct", "Change" };
        /// <summary>
        /// Shared by the Sensor and Aggregation modes; each entry becomes one state, numbered by
        /// its position.
        /// </summary>
        static string[] SensorStates = new string[] { "Prealarm", "Alarm", "Compared alarm" };
        static string[] InputStates = new string[] { "Sabotage", "Alarm" };
        static string[] DeviceErrorStates = new string[] { "Reading error", "Writing error" };
        static string[] CameraErrorStates = new string[] { "Error 1", "Error 2" };
        static string[] LCPInputStates = new string[] { "Sabotage", "Alarm", "Missing" };
        /// <summary>
        /// The length of this array, seven, also bounds all three loops in UnitStates, so LCPStates
        /// must keep at least as many entries or those loops index past its end.
        /// </summary>
        static string[] UnitErrors = new string[] { "Modbus CUP error", "Modbus TCP error", "Ethernet error", "Onvif error", 
            "Real time clock error", "Temperature 1 error", "Temperature 2 error" };
        static string[] LCPStates = new string[] { "error", "DSP error", "active", "designated slave", "power up", "not active bus", "slave" };
        /// <summary>
        /// Adds one root node to tr, with ec.PerPlusUnit_cnt unit children each expanded through
        /// Mode; a count of zero still adds the empty root.
        /// </summary>
        public static void PeridectPlus(Em_TreeItem tr, Em_Common ec)
        {
            Em_TreeItem ti = new Em_TreeItem();
            ti.Desc = "PERIDECT PLUS";
            ti.SubDesc = "UNIT";
            // The root's field 31..24 is set to 28 and its bytes, b4tem, are ORed into every
            // unit's array below.
            ti.Byte4 = new Em_Byte4(31, 24, 28);
            Byte[] b4tem = ti.Byte4.GetBytes();
            Em_Byte4 b2 = new Em_Byte4(19, 16, 0);
            for (int i = 0; i < ec.PerPlusUnit_cnt; i++)
            {
                Em_TreeItem ti2 = new Em_TreeItem();
                // The unit number goes into field 19..16 zero-based, while the label shows it
                // one-based: unit i = 2 is labelled "3".
                b2.Val = i;
                // GetBytes is called again on each pass, so each unit gets its own array rather
                // than sharing one that later ORs would overwrite.
                Byte[] b8 = b2.GetBytes();
                Em_Byte4.OrBytes(b8, b4tem);
                ti2.Desc = string.Format("{0}", i + 1);
                ti.SubItems.Add(ti2);
                Mode(ti2, ec, b8);
            }
            tr.SubItems.Add(ti);            
        }

        /// <summary>
        /// Adds the ten mode nodes 0 to 9 in field 15..12, each ORed with the unit's bytes, and
        /// picks a different subtree for each. The mode numbers and the state arrays passed with
        /// them are matched by position only.
        /// </summary>
        static void Mode(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "MODE";
            Em_Byte4 b1 = new Em_Byte4(15, 12, 0);

            Em_TreeItem ti;
            Byte[] bt;

            ti = new Em_TreeItem();
            b1.Val = 0;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = string.Format("Unit connection");
            tim.SubItems.Add(ti);
            // Unit connection skips the state and index levels and gets the four value leaves
            // directly.
            Value(ti, ec, bt);

            ti = new Em_TreeItem();
            b1.Val = 1;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = string.Format("Unit states");
            tim.SubItems.Add(ti);
            // Unit states builds its own index numbering in field 7..0 instead of going through
            // States and Index.
            UnitStates(ti, ec, bt);

            ti = new Em_TreeItem();
            b1.Val = 2;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = string.Format("Sensor");
            tim.SubItems.Add(ti);
            // With three states, 1000 indexes and four values, this one mode adds 3 × 1000 × 4 =
            // 12,000 leaves per unit.
            States(ti, ec, bt, SensorStates, 1000);

            ti = new Em_TreeItem();
            b1.Val = 3;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = string.Format("Aggregation");
            tim.SubItems.Add(ti);
            States(ti, ec, bt, SensorStates, 128);

            ti = new Em_TreeItem();
            b1.Val = 4;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = string.Format("Input");
            tim.SubItems.Add(ti);
            States(ti, ec, bt, InputStates, 32);

            ti = new Em_TreeItem();
            b1.Val = 5;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = string.Format("Logical function");
            tim.SubItems.Add(ti);
            // A null states array makes States attach the indexes straight under this node, with
            // the state field left at 0.
            States(ti, ec, bt, null, 32);

            ti = new Em_TreeItem();
            b1.Val = 6;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = string.Format("Output");
            tim.SubItems.Add(ti);
            States(ti, ec, bt, null, 128);

            ti = new Em_TreeItem();
            b1.Val = 7;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = string.Format("Device error");
            tim.SubItems.Add(ti);
            States(ti, ec, bt, DeviceErrorStates, 32);

            ti = new Em_TreeItem();
            b1.Val = 8;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = string.Format("Camera error");
            tim.SubItems.Add(ti);
            States(ti, ec, bt, CameraErrorStates, 128);

            ti = new Em_TreeItem();
            b1.Val = 9;
            bt = b1.GetBytes();
            Em_Byte4.OrBytes(bt, bb);
            ti.Desc = string.Format("LIP Input");
            tim.SubItems.Add(ti);
            States(ti, ec, bt, LCPInputStates, 128);
        }

        /// <summary>
        /// Adds the four leaves from Values under tim, one for each position 0 to 3 in field 9..8.
        /// This is the only method in this file that sets Bytes, so every path ends here.
        /// </summary>
        static void Value(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "VALUE";
            Em_Byte4 b1 = new Em_Byte4(9, 8, 0);
            Em_TreeItem ti;
            Byte[] bt;
            for (int ix = 0; ix < Values.Count(); ix++)
            {
                ti = new Em_TreeItem();
                b1.Val = ix;
                bt = b1.GetBytes();
                Em_Byte4.OrBytes(bt, bb);
                ti.Bytes = bt;
                ti.Desc = Values[ix];
                tim.SubItems.Add(ti);
            }
        }
        /// <summary>
        /// Adds count numbered nodes, each with four value leaves under it. Indexes above 255 spill
        /// into a second field.
        /// </summary>
        static void Index(Em_TreeItem tim, Em_Common ec, Byte[] bb, Int32 count)
        {
            tim.SubDesc = "INDEX";
            Em_Byte4 b1 = new Em_Byte4(7, 0, 0);
            Em_Byte4 b2 = new Em_Byte4(23, 20, 0);
            Em_TreeItem ti;
            Byte[] bt;
            for (int ix = 0; ix < count; ix++)
            {
                ti = new Em_TreeItem();
                // The low part goes into 7..0 and the high part into 23..20. For ix = 300: 300 %
                // 256 = 44 and 300 / 256 = 1, labelled "301".
                b1.Val = ix % 256;
                b2.Val = ix / 256;
                bt = b1.GetBytes();
                Em_Byte4.OrBytes(bt, bb);
                // The high-part bytes are ORed in after the parent's, so both the parent fields
                // and the index fields end up in bt.
                Em_Byte4.OrBytes(bt, b2.GetBytes());
                ti.Desc = string.Format("{0}", ix + 1);
                tim.SubItems.Add(ti);
                Value(ti, ec, bt);
            }
        }
        /// <summary>
        /// Adds one state node per entry of states, numbered in field 11..10 by position, with
        /// count indexes under each.
        /// </summary>
        static void States(Em_TreeItem tim, Em_Common ec, Byte[] bb, String[] states, Int32 count)
        {
            tim.SubDesc = "STATE";
            Em_Byte4 b1 = new Em_Byte4(11, 10, 0);
            Em_TreeItem ti;
            Byte[] bt;
            Int32 ix;
            if (states != null)
                for (ix = 0; ix < states.Count(); ix++)
                {
                    ti = new Em_TreeItem();
                    b1.Val = ix;
                    bt = b1.GetBytes();
                    Em_Byte4.OrBytes(bt, bb);
                    ti.Desc = states[ix];
                    tim.SubItems.Add(ti);
                    Index(ti, ec, bt, count);
                }
            else
            {
                b1.Val = 0;
                bt = b1.GetBytes();
                Em_Byte4.OrBytes(bt, bb);
                Index(tim, ec, bt, count);
            }
        }

        /// <summary>
        /// Fills field 7..0 with three separate number ranges: unit errors at 0 to 6, LCP 1 states
        /// at 8 to 14 and LCP 2 states at 16 to 22. Each entry gets the four value leaves.
        /// </summary>
        static void UnitStates(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "STATE";
            Em_Byte4 b1 = new Em_Byte4(7, 0, 0);
            Em_TreeItem ti;
            Byte[] bt;
            for (int ix = 0; ix < UnitErrors.Count(); ix++)
            {
                ti = new Em_TreeItem();
                b1.Val = ix;
                bt = b1.GetBytes();
                Em_Byte4.OrBytes(bt, bb);
                ti.Desc = UnitErrors[ix];
                tim.SubItems.Add(ti);
                Value(ti, ec, bt);
            }
            for (int ix = 0; ix < UnitErrors.Count(); ix++)
            {
                ti = new Em_TreeItem();
                // For LCP 1 the offset 8 shifts the numbers: ix = 2 gives 10, labelled "LCP 1
                // active".
                b1.Val = 8 + ix;
                bt = b1.GetBytes();
                Em_Byte4.OrBytes(bt, bb);
                ti.Desc = string.Format("LCP 1 {0}", LCPStates[ix]);
                tim.SubItems.Add(ti);
                Value(ti, ec, bt);
            }
            for (int ix = 0; ix < UnitErrors.Count(); ix++)
            {
                ti = new Em_TreeItem();
                // For LCP 2 the offset is 16, so ix = 6 gives 22, labelled "LCP 2 slave".
                b1.Val = 16 + ix;
                bt = b1.GetBytes();
                Em_Byte4.OrBytes(bt, bb);
                ti.Desc = string.Format("LCP 2 {0}", LCPStates[ix]);
                tim.SubItems.Add(ti);
                Value(ti, ec, bt);
            }
        }
    }
}
