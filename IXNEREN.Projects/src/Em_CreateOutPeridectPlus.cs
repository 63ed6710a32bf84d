/*
 * Builds the PERIDECT PLUS branch. There is one node per unit, with the count taken from
 * ec.PerPlusUnit_cnt. Each unit has a single Output mode, 128 indices under it and four value
 * leaves under each index. As in the other builders, each level's Em_Byte4 bytes are ORed with the
 * parent's. Only the VALUE leaves carry Bytes, so each unit yields 512 selectable leaves.
 */
using IXNEREN.Simuland4.Devices;
using System;
using System.Linq;
using System.Text;
namespace IXNEREN.Projects
{
    public static class Em_CreateOutPeridectPlus
    {
        /// <summary>
        /// Labels for the VALUE level. A label's position is also the value written, so "Set/Reset"
        /// is 2.
        /// </summary>
        private static string[] Values = new string[] { "Set", "Reset", "Set/Reset", "Reset/Set" };

        public static void PeridectPlus(Em_TreeItem tr, Em_Common ec)
        {
            Em_TreeItem per = new Em_TreeItem();
            per.Desc = "PERIDECT PLUS";
            per.SubDesc = "UNIT";
            per.Byte4 = new Em_Byte4(31, 24, 28);

            byte[] per_bytes = per.Byte4.GetBytes();

            Em_Byte4 valueBus = new Em_Byte4(23, 16, 0);

            // With a zero count the PERIDECT PLUS node is still added, just with no units. Unit i
            // is labelled i + 1.
            for (int i = 0; i < ec.PerPlusUnit_cnt; i++)
            {
                Em_TreeItem bus = new Em_TreeItem();
                valueBus.Val = (byte)(i);
                byte[] bus_bytes = valueBus.GetBytes();
                Em_Byte4.OrBytes(bus_bytes, per_bytes);
                bus.Desc = string.Format("{0}", i + 1);
                per.SubItems.Add(bus);

                Mode(bus, ec, bus_bytes);
            }

            tr.SubItems.Add(per);
        }
        private static void Mode(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "MODE";
            // Only one mode exists here, set to value 6 under the 15/12 pair.
            Em_Byte4 bw = new Em_Byte4(15, 12, 0);

            Em_TreeItem tem1 = new Em_TreeItem();
            bw.Val = 6;
            byte[] bytes1 = bw.GetBytes();
            Em_Byte4.OrBytes(bytes1, bb);
            tem1.Desc = string.Format("Output");
            tim.SubItems.Add(tem1);
            // Mode passes a count of 128, so indices are labelled 1 to 128 for values 0 to 127.
            Index(tem1, ec, bytes1, 128);
        }
        private static void Value(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "VALUE";
            Em_Byte4 bw = new Em_Byte4(9, 8, 0);

            for (int i = 0; i < Values.Count(); i++)
            {
                Em_TreeItem tem = new Em_TreeItem();
                bw.Val = (byte)(i);
                byte[] bytes1 = bw.GetBytes();
                Em_Byte4.OrBytes(bytes1, bb);
                tem.Bytes = bytes1;
                tem.Desc = Values[i];
                tim.SubItems.Add(tem);
            }
        }
        private static void Index(Em_TreeItem tim, Em_Common ec, byte[] bb, int count)
        {
            tim.SubDesc = "INDEX";
            Em_Byte4 bw = new Em_Byte4(7, 0, 0);

            for (int i = 0; i < count; i++)
            {
                Em_TreeItem tem1 = new Em_TreeItem();
                bw.Val = (byte)(i);
                byte[] bytes1 = bw.GetBytes();
                Em_Byte4.OrBytes(bytes1, bb);
                tem1.Desc = string.Format("{0}", i + 1);
                tim.SubItems.Add(tem1);
                Value(tem1, ec, bytes1);
            }
        }
    }
}
