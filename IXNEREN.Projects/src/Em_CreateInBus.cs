/*
 * Builds the BUS branch of the event-code tree, with one channel per IEvent_Bus configuration. Bus
 * adds the group node with value 25 and calls BusSubject for each channel. BusSubject adds Rx, Tx
 * and TCP subject nodes, each filled by BusActivityMode or BusConnectionMode with four leaves. At
 * each level the Em_Byte4 bytes are ORed with the parent bytes and passed down, and only the
 * leaves store Bytes.
 */
using System;
using System.Linq;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Projects
{
    /// <summary>
    /// Create externals controller events for configuration															 
    /// </summary>
    public static class Em_CreateInBus
    {
        /// <summary>
        /// Create and add tree item for Bus  
        /// </summary>
        //#################################################################################################
        public static void Bus(Em_TreeItem tr, Em_Common ec)
        {
            // Only IEvent_Bus configurations become channels, indexed by their position in Cfgs
            // order.
            IKey[] arr = ec.Cfgs.Where((w) => (w is IEvent_Bus)).ToArray();
            // When there are no bus configurations, no BUS node is added under tr.
            if (arr.Length == 0) { return; }
            Em_TreeItem it = new Em_TreeItem();

            it.Desc = "BUS";
            it.SubDesc = "BUS";
            it.Byte4 = new Em_Byte4(31, 24, 25);
            Byte[] bb0 = it.Byte4.GetBytes();
            Em_Byte4 b4 = new Em_Byte4(23, 16, 0);

            for (int i = 0; i < arr.Length; i++)
            {
                Em_TreeItem itc = new Em_TreeItem();
                // Channel index i is written just before GetBytes, so each channel gets its own
                // value from the shared b4.
                b4.Val = i;
                Byte[] bb1 = b4.GetBytes();
                Em_Byte4.OrBytes(bb1, bb0);
                itc.DescPrefix = C_Label.GetPrefix(arr[i]);
                itc.DescLabel = C_Label.GetLabel(ec.DevMet.Labels, arr[i]);
                itc.Cfg = arr[i];
                it.SubItems.Add(itc);
                // BusSubject receives bb1, which already combines group 25 with the channel index.
                BusSubject(itc, ec, bb1);
            }
            tr.SubItems.Add(it);
        }
        //#################################################################################################
        private static void BusSubject(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "SUBJECT";
            Em_Byte4 mode = new Em_Byte4(15, 8, 0);

            Em_TreeItem im0 = new Em_TreeItem();
            mode.Val = 0;
            Byte[] bb0 = mode.GetBytes();
            Em_Byte4.OrBytes(bb0, bb);
            im0.Desc = "Rx";
            // Rx and Tx are intermediate nodes without Bytes; their codes are completed by the
            // activity-mode leaves.
            tim.SubItems.Add(im0);
            BusActivityMode(im0, ec, bb0);
            Em_TreeItem im1 = new Em_TreeItem();
            mode.Val = 1;
            Byte[] bb1 = mode.GetBytes();
            Em_Byte4.OrBytes(bb1, bb);
            im1.Desc = "Tx";
            tim.SubItems.Add(im1);
            BusActivityMode(im1, ec, bb1);
            Em_TreeItem im2 = new Em_TreeItem();
            // TCP uses subject value 4, not 2, so subject values 2 and 3 are never produced here.
            mode.Val = 4;
            Byte[] bb2 = mode.GetBytes();
            Em_Byte4.OrBytes(bb2, bb);
            im2.Desc = "TCP";
            tim.SubItems.Add(im2);
            // TCP takes connection states instead of activity states, although both leaf sets use
            // values 0 to 3.
            BusConnectionMode(im2, ec, bb2);
        }
        //#################################################################################################
        private static void BusActivityMode(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "ACTIVITY MODE";
            // Each of the four leaves stores the full code; for example channel 0, Tx, Change is
            // the OR of group 25, channel 0, subject 1 and state 3.
            Em_Byte4 state = new Em_Byte4(7, 0, 0);

            Em_TreeItem im0 = new Em_TreeItem();
            state.Val = 0;
            Byte[] bb0 = state.GetBytes();
            Em_Byte4.OrBytes(bb0, bb);
            im0.Bytes = bb0;
            im0.Desc = "Active";
            tim.SubItems.Add(im0);
            Em_TreeItem im1 = new Em_TreeItem();
            state.Val = 1;
            Byte[] bb1 = state.GetBytes();
            Em_Byte4.OrBytes(bb1, bb);
            im1.Bytes = bb1;
            im1.Desc = "Inactive";
            tim.SubItems.Add(im1);
            Em_TreeItem im2 = new Em_TreeItem();
            state.Val = 2;
            Byte[] bb2 = state.GetBytes();
            Em_Byte4.OrBytes(bb2, bb);
            im2.Bytes = bb2;
            im2.Desc = "Direct";
            tim.SubItems.Add(im2);
            Em_TreeItem im3 = new Em_TreeItem();
            state.Val = 3;
            Byte[] bb3 = state.GetBytes();
            Em_Byte4.OrBytes(bb3, bb);
            im3.Bytes = bb3;
            im3.Desc = "Change";
            tim.SubItems.Add(im3);
        }
        //#################################################################################################
        private static void BusConnectionMode(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "CONNECTION MODE";
            // This uses the same value range, 0 to 3, as activity mode, so only the subject value
            // tells a TCP leaf from an Rx or Tx leaf.
            Em_Byte4 state = new Em_Byte4(7, 0, 0);

            Em_TreeItem im0 = new Em_TreeItem();
            state.Val = 0;
            Byte[] bb0 = state.GetBytes();
            Em_Byte4.OrBytes(bb0, bb);
            im0.Bytes = bb0;
            im0.Desc = "Connected";
            tim.SubItems.Add(im0);
            Em_TreeItem im1 = new Em_TreeItem();
            state.Val = 1;
            Byte[] bb1 = state.GetBytes();
            Em_Byte4.OrBytes(bb1, bb);
            im1.Bytes = bb1;
            im1.Desc = "Disconnected";
            tim.SubItems.Add(im1);
            Em_TreeItem im2 = new Em_TreeItem();
            state.Val = 2;
            Byte[] bb2 = state.GetBytes();
            Em_Byte4.OrBytes(bb2, bb);
            im2.Bytes = bb2;
            im2.Desc = "Direct";
            tim.SubItems.Add(im2);
            Em_TreeItem im3 = new Em_TreeItem();
            state.Val = 3;
            Byte[] bb3 = state.GetBytes();
            Em_Byte4.OrBytes(bb3, bb);
            im3.Bytes = bb3;
            im3.Desc = "Change";
            tim.SubItems.Add(im3);
        }
    }
}
