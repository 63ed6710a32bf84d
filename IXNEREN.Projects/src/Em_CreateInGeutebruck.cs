/*
 * Builds the GEUTEBRÜCK branch of the event-code tree. The root node carries device type 11 in
 * bits 31-24, mode nodes hang beneath it, and leaves hold complete codes in their Bytes. At each
 * level an Em_Byte4 for that level's bit range gets its Val set and turns it into bytes with
 * GetBytes, and the parent's bytes are ORed in before the result goes down a level. Every leaf
 * code therefore combines all the fields of its ancestors. The output lists have a fixed size, but
 * each event list grows or shrinks with the matching entries in ec.Cfgs.
 */
using System;
using System.Linq;
using System.Text;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Projects
{
    public static class Em_CreateInGeutebruck
    {
		/// <summary>
		/// Device type 11. This branch has no channel level, so mode sits directly in bits 15-8
		/// with bits 23-16 left zero.
		/// </summary>
		public static void Geutebruck(Em_TreeItem tr, Em_Common ec)
        {
            Em_TreeItem trGB = new Em_TreeItem();
            tr.SubItems.Add(trGB);
            trGB.Desc = "GEUTEBRÜCK";
            // The root stores its field as Byte4 rather than Bytes. Here it is only the starting
            // point for the codes below.
            trGB.Byte4 = new Em_Byte4(31, 24, 11);
            // Every OrBytes call in this branch takes the device-type bytes as its second
            // argument. Mode receives exactly this array.
            byte[] bbGBline = trGB.Byte4.GetBytes();

            Mode(trGB, ec, bbGBline);
        }

        /// <summary>
        /// Modes 0-3 lead to output lists, 4-5 to event lists, and 6-7 to state leaves. Mode 8 is
        /// itself a leaf.
        /// </summary>
        private static void Mode(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "MODE";
            // This one field instance serves all nine modes. Each mode sets Val immediately before
            // its own GetBytes call, so moving a GetBytes call earlier would pick up the previous
            // mode's value.
            Em_Byte4 b447Sub = new Em_Byte4(15, 8, 0);

            Em_TreeItem trTrue = new Em_TreeItem();
            tim.SubItems.Add(trTrue);
            b447Sub.Val = 0;
            byte[] bbTrue = b447Sub.GetBytes();
            // For example, mode 0 yields a code with 11 in bits 31-24, 0 in bits 23-16 and 0 in
            // bits 15-8. The output number is added below it.
            Em_Byte4.OrBytes(bbTrue, bb);

            trTrue.Desc = "Output True";
            // Modes 0-3 each get their own full list of 4096 outputs, so this branch holds 16384
            // output leaves in all.
            Inputs(trTrue, ec, bbTrue);

            Em_TreeItem trFalse = new Em_TreeItem();
            tim.SubItems.Add(trFalse);
            b447Sub.Val = 1;
            byte[] bbFalse = b447Sub.GetBytes();
            Em_Byte4.OrBytes(bbFalse, bb);

            trFalse.Desc = "Output False";
            Inputs(trFalse, ec, bbFalse);

            Em_TreeItem trDirect = new Em_TreeItem();
            tim.SubItems.Add(trDirect);
            b447Sub.Val = 2;
            byte[] bbDirect = b447Sub.GetBytes();
            Em_Byte4.OrBytes(bbDirect, bb);

            trDirect.Desc = "Output Direct";
            Inputs(trDirect, ec, bbDirect);

            Em_TreeItem trChange = new Em_TreeItem();
            tim.SubItems.Add(trChange);
            b447Sub.Val = 3;
            byte[] bbChange = b447Sub.GetBytes();
            Em_Byte4.OrBytes(bbChange, bb);

            trChange.Desc = "Output Change";
            Inputs(trChange, ec, bbChange);

            Em_TreeItem trStart = new Em_TreeItem();
            tim.SubItems.Add(trStart);
            b447Sub.Val = 4;
            byte[] bbStart = b447Sub.GetBytes();
            Em_Byte4.OrBytes(bbStart, bb);

            trStart.Desc = "Event Started";
            Events(trStart, ec, bbStart);

            Em_TreeItem trStop = new Em_TreeItem();
            tim.SubItems.Add(trStop);
            b447Sub.Val = 5;
            byte[] bbStop = b447Sub.GetBytes();
            Em_Byte4.OrBytes(bbStop, bb);

            trStop.Desc = "Event Stopped";
            Events(trStop, ec, bbStop);

            Em_TreeItem trConn = new Em_TreeItem();
            tim.SubItems.Add(trConn);
            b447Sub.Val = 6;
            byte[] bbConn = b447Sub.GetBytes();
            Em_Byte4.OrBytes(bbConn, bb);

            trConn.Desc = "Connection";

            State(trConn, ec, bbConn);

            Em_TreeItem trSync = new Em_TreeItem();
            tim.SubItems.Add(trSync);
            b447Sub.Val = 7;
            byte[] bbSync = b447Sub.GetBytes();
            Em_Byte4.OrBytes(bbSync, bb);

            trSync.Desc = "Sync";
            State(trSync, ec, bbSync);

            Em_TreeItem trRequestSync = new Em_TreeItem();
            tim.SubItems.Add(trRequestSync);
            b447Sub.Val = 8;
            byte[] bbRequestSync = b447Sub.GetBytes();
            Em_Byte4.OrBytes(bbRequestSync, bb);

            // Mode 8 is the only mode node that receives Bytes. Its code keeps 0 in bits 7-0.
            trRequestSync.Bytes = bbRequestSync;
            trRequestSync.Desc = "Sync request";
        }
        /// <summary>
        /// Adds 4096 outputs. The output number is split over byte index 1 and byte index 3 of the
        /// code array instead of using the Val field.
        /// </summary>
        private static void Inputs(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "OUTPUT";
            // With Val 0 this field contributes nothing on its own. GetBytes only supplies a fresh
            // zeroed array for the two writes below.
            Em_Byte4 b880Sub = new Em_Byte4(7, 0, 0);

            // 4096 is 16 × 256, so byte index 1 runs from 0 to 15 and byte index 3 runs from 0 to
            // 255.
            for (int j = 0; j < 4096; j++)
            {
                Em_TreeItem trlist = new Em_TreeItem();
                tim.SubItems.Add(trlist);
                b880Sub.Val = 0;
                byte[] bblist = b880Sub.GetBytes();
                // For example, j=300 puts 1 in byte index 1 and 44 in byte index 3. The label is
                // j+1, so it reads 301.
                bblist[1] = (byte)(j / 256);
                bblist[3] = (byte)(j % 256);
                // The OR runs after both writes, so the device type and mode from the parent are
                // added on top of the output number.
                Em_Byte4.OrBytes(bblist, bb);
                trlist.Bytes = bblist;
                trlist.Desc = string.Format("{0}", j + 1);
            }
        }

        /// <summary>
        /// Adds one leaf per configured event entry. When no entries are configured, the node has
        /// no children.
        /// </summary>
        private static void Events(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            // Only entries of type AppGeutebruckEventsTableV01Config count. Their order in ec.Cfgs
            // sets each event's index, so reordering the configuration changes the event codes.
            IKey[] cfgs = ec.Cfgs.Where(w => w is AppGeutebruckEventsTableV01Config).ToArray();

            tim.SubDesc = "EVENT";

            Em_Byte4 b880Sub = new Em_Byte4(7, 0, 0);

            // Both event modes, Started and Stopped, build a list from the same filtered entries,
            // so they always have the same length.
            for (int i = 0; i < cfgs.Count(); i++)
            {
                Em_TreeItem trlist = new Em_TreeItem();
                tim.SubItems.Add(trlist);
                // Each event leaf carries its index i in bits 7-0, so the leaves can be told apart
                // by their Bytes.
                b880Sub.Val = i;
                byte[] bblist = b880Sub.GetBytes();
                Em_Byte4.OrBytes(bblist, bb);
                trlist.Bytes = bblist;
                // The label is 1-based while the code is 0-based. For example, the third entry has
                // label 3 and value 2 in bits 7-0.
                trlist.Desc = string.Format("{0}", i + 1);
            }
        }

        /// <summary>
        /// Connection/Sync states in bits 7-0: True 0, False 1, Direct 2, Change 3.
        /// </summary>
        private static void State(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "STATE";
            // As in Mode, one field instance is reused for all four leaves. Each leaf sets Val
            // just before its GetBytes call.
            Em_Byte4 b449Sys8 = new Em_Byte4(7, 0, 0);

            Em_TreeItem trTrue = new Em_TreeItem();
            tim.SubItems.Add(trTrue);
            b449Sys8.Val = 0;
            byte[] bbTrue = b449Sys8.GetBytes();
            Em_Byte4.OrBytes(bbTrue, bb);

            trTrue.Bytes = bbTrue;
            trTrue.Desc = "True";

            Em_TreeItem trFalse = new Em_TreeItem();
            tim.SubItems.Add(trFalse);
            b449Sys8.Val = 1;
            byte[] bbFalse = b449Sys8.GetBytes();
            Em_Byte4.OrBytes(bbFalse, bb);

            trFalse.Bytes = bbFalse;
            trFalse.Desc = "False";

            Em_TreeItem trDirect = new Em_TreeItem();
            tim.SubItems.Add(trDirect);
            b449Sys8.Val = 2;
            byte[] bbDirect = b449Sys8.GetBytes();
            Em_Byte4.OrBytes(bbDirect, bb);

            trDirect.Bytes = bbDirect;
            trDirect.Desc = "Direct";

            Em_TreeItem trChange = new Em_TreeItem();
            tim.SubItems.Add(trChange);
            b449Sys8.Val = 3;
            byte[] bbChange = b449Sys8.GetBytes();
            Em_Byte4.OrBytes(bbChange, bb);

            trChange.Bytes = bbChange;
            // Connection (mode 6) and Sync (mode 7) share these four values, so only bits 15-8
            // tell their leaves apart.
            trChange.Desc = "Change";

        }
    }
}
