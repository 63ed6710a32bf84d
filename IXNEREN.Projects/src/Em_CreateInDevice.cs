/*
 * Builds the DEVICE branch of the event-code tree for the main and backup supply, independent of
 * the configurations in Em_Common. Device adds the group node with value 19 and two supply nodes,
 * Main (0) and Backup (1), each filled by Supply. Supply adds three mode nodes: Change leads to
 * Tolerance leaves, while Periodically and Change or periodically both lead to Period leaves. Each
 * level's Em_Byte4 bytes are ORed with the parent's and passed down. Only the Tolerance and Period
 * leaves store Bytes, while the intermediate nodes keep their Em_Byte4 in Byte4.
 */
using System;

namespace IXNEREN.Projects
{
    /// <summary>
    /// Create externals controller events for configuration															 
    /// </summary>
    public static class Em_CreateInDevice
    {
        /// <summary>
        /// Create and add tree item for Device  
        /// </summary>
        //#################################################################################################
        public static void Device(Em_TreeItem tr, Em_Common ec)
        {
            // Unlike the channel branches there is no config filter and no early return, so the
            // DEVICE node is always added.
            Em_TreeItem it = new Em_TreeItem();

            it.Desc = "DEVICE";
            it.SubDesc = "SUPPLY";
            it.Byte4 = new Em_Byte4(31, 24, 19);
            Byte[] bb0 = it.Byte4.GetBytes();

            // Main uses supply value 0 and gets its own Em_Byte4 instance, which is also stored on
            // the node as Byte4.
            Em_Byte4 b4Main = new Em_Byte4(23, 16, 0);
            Em_TreeItem itMain = new Em_TreeItem();
            Byte[] bb1 = b4Main.GetBytes();
            // bb1 holds group 19 plus supply 0 and becomes the parent bytes for Main's modes.
            Em_Byte4.OrBytes(bb1, bb0);
            itMain.Byte4 = b4Main;
            itMain.Desc = "Main";
            it.SubItems.Add(itMain);
            Supply(itMain, ec, bb1);

            // A separate instance with value 1 is used for Backup, so itMain.Byte4 keeps its value
            // 0.
            Em_Byte4 b4Backup = new Em_Byte4(23, 16, 1);
            Em_TreeItem itBackup = new Em_TreeItem();
            Byte[] bb2 = b4Backup.GetBytes();
            Em_Byte4.OrBytes(bb2, bb0);
            itBackup.Byte4 = b4Backup;
            itBackup.Desc = "Backup";
            it.SubItems.Add(itBackup);
            // Both supplies get the same mode subtree; they differ only in the supply part of the
            // parent bytes.
            Supply(itBackup, ec, bb2);
            // The group node is attached after both supplies are filled.
            tr.SubItems.Add(it);
        }
        //#################################################################################################
        private static void Supply(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "MODE";
            // Mode Change has value 0, which comes from the constructor because Val is not set
            // here.
            Em_Byte4 mode = new Em_Byte4(15, 8, 0);

            Em_TreeItem im1 = new Em_TreeItem();
            Byte[] bb1 = mode.GetBytes();
            Em_Byte4.OrBytes(bb1, bb);
            im1.Byte4 = mode;
            im1.Desc = "Change";
            tim.SubItems.Add(im1);
            // Only the Change mode offers tolerances.
            Tolerance(im1, ec, bb1);

            // Each mode has its own Em_Byte4, so the Byte4 stored on each node keeps its own mode
            // value.
            Em_Byte4 modePeriod = new Em_Byte4(15, 8, 1);
            Em_TreeItem im2 = new Em_TreeItem();
            Byte[] bb2 = modePeriod.GetBytes();
            Em_Byte4.OrBytes(bb2, bb);
            im2.Byte4 = modePeriod;
            im2.Desc = "Periodically";
            tim.SubItems.Add(im2);
            Period(im2, ec, bb2);
 
            Em_Byte4 modeBoth = new Em_Byte4(15, 8, 2);
            Em_TreeItem im3 = new Em_TreeItem();
            Byte[] bb3 = modeBoth.GetBytes();
            Em_Byte4.OrBytes(bb3, bb);
            im3.Byte4 = modeBoth;
            im3.Desc = "Change or periodically";
            tim.SubItems.Add(im3);
            // Change or periodically (value 2) gets Period leaves only, not Tolerance, the same as
            // Periodically.
            Period(im3, ec, bb3);
        }
        //#################################################################################################
        private static void Tolerance(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "TOLERANCE";
            // Tolerance values 0 to 5 match the descriptions in order; for example Backup, Change,
            // 0.5 volts is the OR of group 19, supply 1, mode 0 and value 2.
            Em_Byte4 state = new Em_Byte4(7, 0, 0);

            Em_TreeItem im0 = new Em_TreeItem();
            state.Val = 0;
            Byte[] bb0 = state.GetBytes();
            Em_Byte4.OrBytes(bb0, bb);
            im0.Bytes = bb0;
            im0.Desc = "0.1 volts";
            tim.SubItems.Add(im0);
            Em_TreeItem im1 = new Em_TreeItem();
            state.Val = 1;
            Byte[] bb1 = state.GetBytes();
            Em_Byte4.OrBytes(bb1, bb);
            im1.Bytes = bb1;
            im1.Desc = "0.2 volts";
            tim.SubItems.Add(im1);
            Em_TreeItem im2 = new Em_TreeItem();
            state.Val = 2;
            Byte[] bb2 = state.GetBytes();
            Em_Byte4.OrBytes(bb2, bb);
            im2.Bytes = bb2;
            im2.Desc = "0.5 volts";
            tim.SubItems.Add(im2);
            Em_TreeItem im3 = new Em_TreeItem();
            state.Val = 3;
            Byte[] bb3 = state.GetBytes();
            Em_Byte4.OrBytes(bb3, bb);
            im3.Bytes = bb3;
            im3.Desc = "1.0 volts";
            tim.SubItems.Add(im3);
            Em_TreeItem im4 = new Em_TreeItem();
            state.Val = 4;
            Byte[] bb4 = state.GetBytes();
            Em_Byte4.OrBytes(bb4, bb);
            im4.Bytes = bb4;
            im4.Desc = "1.5 volts";
            tim.SubItems.Add(im4);
            Em_TreeItem im5 = new Em_TreeItem();
            state.Val = 5;
            Byte[] bb5 = state.GetBytes();
            Em_Byte4.OrBytes(bb5, bb);
            im5.Bytes = bb5;
            im5.Desc = "2.0 volts";
            tim.SubItems.Add(im5);
        }
        //#################################################################################################
        private static void Period(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "PERIOD";
            // One instance is reused, and each Val is set right before its GetBytes call, giving
            // eleven leaves with values 0 to 10.
            Em_Byte4 mode = new Em_Byte4(7, 0, 0);

            Em_TreeItem im0 = new Em_TreeItem();
            mode.Val = 0;
            Byte[] bb0 = mode.GetBytes();
            Em_Byte4.OrBytes(bb0, bb);
            im0.Bytes = bb0;
            im0.Desc = "1 s";
            tim.SubItems.Add(im0);
            Em_TreeItem im1 = new Em_TreeItem();
            mode.Val = 1;
            Byte[] bb1 = mode.GetBytes();
            Em_Byte4.OrBytes(bb1, bb);
            im1.Bytes = bb1;
            im1.Desc = "5 s";
            tim.SubItems.Add(im1);
            Em_TreeItem im2 = new Em_TreeItem();
            mode.Val = 2;
            Byte[] bb2 = mode.GetBytes();
            Em_Byte4.OrBytes(bb2, bb);
            im2.Bytes = bb2;
            im2.Desc = "15 s";
            tim.SubItems.Add(im2);
            Em_TreeItem im3 = new Em_TreeItem();
            mode.Val = 3;
            Byte[] bb3 = mode.GetBytes();
            Em_Byte4.OrBytes(bb3, bb);
            im3.Bytes = bb3;
            im3.Desc = "30 s";
            tim.SubItems.Add(im3);
            Em_TreeItem im4 = new Em_TreeItem();
            mode.Val = 4;
            Byte[] bb4 = mode.GetBytes();
            Em_Byte4.OrBytes(bb4, bb);
            im4.Bytes = bb4;
            im4.Desc = "1 min";
            tim.SubItems.Add(im4);
            Em_TreeItem im5 = new Em_TreeItem();
            mode.Val = 5;
            Byte[] bb5 = mode.GetBytes();
            Em_Byte4.OrBytes(bb5, bb);
            im5.Bytes = bb5;
            im5.Desc = "2 min";
            tim.SubItems.Add(im5);
            Em_TreeItem im6 = new Em_TreeItem();
            mode.Val = 6;
            Byte[] bb6 = mode.GetBytes();
            Em_Byte4.OrBytes(bb6, bb);
            im6.Bytes = bb6;
            im6.Desc = "5 min";
            tim.SubItems.Add(im6);
            Em_TreeItem im7 = new Em_TreeItem();
            mode.Val = 7;
            Byte[] bb7 = mode.GetBytes();
            Em_Byte4.OrBytes(bb7, bb);
            im7.Bytes = bb7;
            im7.Desc = "10 min";
            tim.SubItems.Add(im7);
            Em_TreeItem im8 = new Em_TreeItem();
            mode.Val = 8;
            Byte[] bb8 = mode.GetBytes();
            Em_Byte4.OrBytes(bb8, bb);
            im8.Bytes = bb8;
            im8.Desc = "15 min";
            tim.SubItems.Add(im8);
            Em_TreeItem im9 = new Em_TreeItem();
            mode.Val = 9;
            Byte[] bb9 = mode.GetBytes();
            Em_Byte4.OrBytes(bb9, bb);
            im9.Bytes = bb9;
            im9.Desc = "30 min";
            tim.SubItems.Add(im9);
            Em_TreeItem im10 = new Em_TreeItem();
            mode.Val = 10;
            Byte[] bb10 = mode.GetBytes();
            Em_Byte4.OrBytes(bb10, bb);
            im10.Bytes = bb10;
            // Value 10 is the longest period offered.
            im10.Desc = "1 hour";
            tim.SubItems.Add(im10);
        }
    }
}
