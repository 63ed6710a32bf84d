/*
 * Builds the PERIDECT branch of an output tree under the caller's node. The branch has bus nodes,
 * four modes under each bus and eighteen output leaves under each mode. Each level makes an
 * Em_Byte4 with its own leading argument pair (31/24, 23/16, 15/8, 7/0), takes its bytes and ORs
 * the parent level's bytes into them, so a leaf's Bytes carry the value chosen at every level
 * above it. Only OUTPUT leaves get Bytes; bus and mode nodes only group them. Each node is
 * attached to its parent before its children are built, and the whole branch joins tr last.
 */
using IXNEREN.Simuland4.Devices;
using System.Text;
namespace IXNEREN.Projects
{
    public static class Em_CreateOutPeridect
    {
        public static void Peridect(Em_TreeItem tr, Em_Common ec)
        {
            // The public entry sets the bus count to 3, which gives 48 bus nodes.
            Peridect(tr, ec, 3, false, false);
        }
        private static void Peridect(Em_TreeItem tr, Em_Common ec, int buscnt, bool enable_inputs, bool enable_connections)
        {
            Em_TreeItem per = new Em_TreeItem();
            per.Desc = "PERIDECT";
            per.SubDesc = "BUS / PVJ";
            per.Byte4 = new Em_Byte4(31, 24, 10);

            byte[] per_bytes = per.Byte4.GetBytes();

            Em_Byte4 valueBus = new Em_Byte4(23, 16, 0);

            // Each i is one slot on one bus. For i = 17 the label is "2 / 1" (bus 17/16+1, slot
            // 17%16) and the value is 17. The highest value, 47, fits the byte cast.
            for (int i = 0; i < buscnt * 16; i++)
            {
                Em_TreeItem bus = new Em_TreeItem();
                valueBus.Val = (byte)(i);
                byte[] bus_bytes = valueBus.GetBytes();
                Em_Byte4.OrBytes(bus_bytes, per_bytes);
                bus.Desc = string.Format("{0} / {1}", i / 16 + 1, i % 16);
                per.SubItems.Add(bus);

                Mode(bus, ec, bus_bytes, enable_inputs, enable_connections);
            }

            tr.SubItems.Add(per);
        }
        private static void Mode(Em_TreeItem tim, Em_Common ec, byte[] bb, bool enable_inputs, bool enable_connections)
        {
            tim.SubDesc = "MODE";
            Em_Byte4 bw = new Em_Byte4(15, 8, 0);

            Em_TreeItem tem1 = new Em_TreeItem();
            // The four modes take values 0 to 3 in this order; tem1 to tem4 differ only in value
            // and label.
            bw.Val = 0;
            byte[] bytes1 = bw.GetBytes();
            Em_Byte4.OrBytes(bytes1, bb);
            tem1.Desc = "Set only";
            tim.SubItems.Add(tem1);
            OUTPUT(tem1, ec, bytes1);

            Em_TreeItem tem2 = new Em_TreeItem();
            bw.Val = 1;
            byte[] bytes2 = bw.GetBytes();
            Em_Byte4.OrBytes(bytes2, bb);
            tem2.Desc = "Reset only";
            tim.SubItems.Add(tem2);
            OUTPUT(tem2, ec, bytes2);

            Em_TreeItem tem3 = new Em_TreeItem();
            bw.Val = 2;
            byte[] bytes3 = bw.GetBytes();
            Em_Byte4.OrBytes(bytes3, bb);
            tem3.Desc = "Set/Reset";
            tim.SubItems.Add(tem3);
            OUTPUT(tem3, ec, bytes3);

            Em_TreeItem tem4 = new Em_TreeItem();
            bw.Val = 3;
            byte[] bytes4 = bw.GetBytes();
            Em_Byte4.OrBytes(bytes4, bb);
            tem4.Desc = "Reset/Set";
            tim.SubItems.Add(tem4);
            OUTPUT(tem4, ec, bytes4);
        }
        private static void OUTPUT(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "OUTPUT";
            Em_Byte4 bw = new Em_Byte4(7, 0, 0);

            // Values 0 to 9 become "PVJ out 1" to "PVJ out 10".
            for (int i = 0; i < 10; i++)
            {
                Em_TreeItem tem0 = new Em_TreeItem();
                bw.Val = (byte)(i);
                byte[] bytes0 = bw.GetBytes();
                Em_Byte4.OrBytes(bytes0, bb);
                tem0.Bytes = bytes0;
                tem0.Desc = string.Format("PVJ out {0}", i + 1);
                tim.SubItems.Add(tem0);
            }
            // This is a second, separate range: values 246 to 253 become "PIO 247" to "PIO 254",
            // so each mode ends with 18 leaves.
            for (int i = 246; i < 254; i++)
            {
                Em_TreeItem tem0 = new Em_TreeItem();
                bw.Val = (byte)(i);
                byte[] bytes0 = bw.GetBytes();
                Em_Byte4.OrBytes(bytes0, bb);
                tem0.Bytes = bytes0;
                tem0.Desc = string.Format("PIO {0}", i + 1);
                tim.SubItems.Add(tem0);
            }
        }
    }
}
