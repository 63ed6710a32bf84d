/*
 * Builds the PERIDECT part of the event tree: Peridect adds one node under tr with one child per
 * bus channel slot, each slot gets a Mode level, and each mode is either a leaf with its own Bytes
 * or leads to a PDS, GROUP, INPUT or PIO level whose children are the leaves. Partial codes flow
 * downward: the source byte is combined with the channel byte, that result with the mode byte, and
 * that with the index byte, so only the lowest nodes set Bytes. The flags ec.PerIn_inp and
 * ec.PerIn_conn are passed into Mode for every slot and decide which modes exist. The class keeps
 * no fields, so all state lives in the tree items it builds.
 */
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Projects
{
    /// <summary>
    /// Builds the PERIDECT branch. Each bus has 16 channel slots in bits 23..16, then a mode in
    /// bits 15..8, then a detector, group or input index in bits 7..0.
    /// </summary>
    public static class Em_CreateInPeridect
    {
        /// <summary>
        /// When ec.PerIn_cnt is 0 or negative the loop does not run, but the PERIDECT node is still
        /// added under tr with no children, as in the MAMBA branch.
        /// </summary>
        public static void Peridect( Em_TreeItem tr, Em_Common ec )
        {
            Em_TreeItem tim = new Em_TreeItem();
            tim.Desc = "PERIDECT";
            tim.SubDesc = "BUS / PVJ";
            // val is the PERIDECT source code for the top byte.
            tim.Byte4 = new Em_Byte4( msb: 31, lsb: 24, val: 10 );

            // The first byte is the same for all lines
            byte[] bb = tim.Byte4.GetBytes();

            // One Em_Byte4 is reused for every slot; only Val changes on each pass.
            Em_Byte4 bt = new Em_Byte4( 23, 16, 0 );
            // There are 16 channels per bus, so the byte fits at most 16 buses; for example, a
            // PerIn_cnt of 17 would need values up to 271.
            for (int i = 0; i < ec.PerIn_cnt*16; i++)
            {
                Em_TreeItem itm = new Em_TreeItem();
                // The channel value is simply i, so bus b and channel c give (b-1)*16 + c; for
                // example bus 3, channel 5 is channel value 37.
                bt.Val = i;
                byte[] bbr = bt.GetBytes();
                // Merging the source byte in here means every code below this slot already carries
                // both the source and the channel.
                Em_Byte4.OrBytes( bbr, bb );

                // The bus number is shown from 1 but the channel number from 0. For example, i=17
                // is shown as "2 / 1".
                itm.Desc = string.Format( "{0} / {1}", i/16+1,i%16 );
                tim.SubItems.Add( itm );
                // Tree size grows quickly: per slot, with both flags set there are 6 PDS modes of
                // 246 leaves, 2 group modes of 64, 6 input modes of 16, 3 PIO modes of 8 and 6
                // direct leaves, 1730 leaves in all; with both flags clear only 3 times 246 plus 2
                // times 64, which is 866.
                Mode( itm, ec, bbr, ec.PerIn_inp, ec.PerIn_conn );
            }
            // The PERIDECT node is attached only after all its slots and their subtrees are filled
            // in.
            tr.SubItems.Add( tim );
        }

        /// <summary>
        /// The mode numbers are fixed codes with gaps. The flags only hide entries, so each mode
        /// keeps its value whichever flags are set.
        /// </summary>
        private static void Mode( Em_TreeItem tim, Em_Common ec, byte[] bb, bool enable_inputs, bool enable_connections )
        {
            // SubDesc names the level of the children being added, here the modes of this slot.
            tim.SubDesc = "MODE";
            Em_Byte4 bt = new Em_Byte4( 15, 8, 0 );

            Em_TreeItem itm = new Em_TreeItem();
            bt.Val = 0;
            byte[] b = bt.GetBytes();
            Em_Byte4.OrBytes( b, bb );
            itm.Desc = "PDS Alarm";
            tim.SubItems.Add( itm );
            // The same PDS list is used for all six PDS modes, so two leaves with the same
            // detector differ only in the mode byte; for example detector 5 under PDS Quiet has
            // mode 1 and low byte 4.
            PDS( itm, ec, b );

            itm = new Em_TreeItem();
            bt.Val = 1;
            b = bt.GetBytes();
            Em_Byte4.OrBytes( b, bb );
            itm.Desc = "PDS Quiet";
            tim.SubItems.Add( itm );
            PDS( itm, ec, b );

            itm = new Em_TreeItem();
            bt.Val = 2;
            b = bt.GetBytes();
            Em_Byte4.OrBytes( b, bb );
            itm.Desc = "PDS Change";
            tim.SubItems.Add( itm );
            PDS( itm, ec, b );

            // Modes 3 to 5 appear only when connections are enabled.
            if (enable_connections)
            {
                itm = new Em_TreeItem();
                bt.Val = 3;
                b = bt.GetBytes();
                Em_Byte4.OrBytes( b, bb );
                itm.Desc = "PDS Connected";
                tim.SubItems.Add( itm );
                PDS( itm, ec, b );
            }

            if (enable_connections)
            {
                itm = new Em_TreeItem();
                bt.Val = 4;
                b = bt.GetBytes();
                Em_Byte4.OrBytes( b, bb );
                itm.Desc = "PDS Disconnected";
                tim.SubItems.Add( itm );
                PDS( itm, ec, b );
            }

            if (enable_connections)
            {
                itm = new Em_TreeItem();
                bt.Val = 5;
                b = bt.GetBytes();
                Em_Byte4.OrBytes( b, bb );
                itm.Desc = "PDS Conn Change";
                tim.SubItems.Add( itm );
                PDS( itm, ec, b );
            }

            // The two group modes are added whatever the flags are, so every slot has at least the
            // three PDS modes and these two.
            itm = new Em_TreeItem();
            bt.Val = 8;
            b = bt.GetBytes();
            Em_Byte4.OrBytes( b, bb );
            itm.Desc = "GROUP Any Alarm";
            tim.SubItems.Add( itm );
            GROUP( itm, ec, b );

            itm = new Em_TreeItem();
            bt.Val = 9;
            b = bt.GetBytes();
            Em_Byte4.OrBytes( b, bb );
            itm.Desc = "GROUP All Quiet";
            tim.SubItems.Add( itm );
            GROUP( itm, ec, b );

            // Input modes 16, 17, 20, 21, 24 and 25 appear only when inputs are enabled.
            if(enable_inputs)
            {
                itm = new Em_TreeItem();
                bt.Val = 16;
                b = bt.GetBytes();
                Em_Byte4.OrBytes( b, bb ); 
                itm.Desc = "INPUT Alarm";
                tim.SubItems.Add( itm );
                // Input modes lead to the INPUT list, which holds both PVJ inputs and PIO entries,
                // while the PIO connection modes further down lead only to PIO entries.
                INPUT( itm, ec, b );
            }

            if(enable_inputs )
            {
                itm = new Em_TreeItem();
                bt.Val = 17;
                b = bt.GetBytes();
                Em_Byte4.OrBytes( b, bb );
                itm.Desc = "INPUT not Alarm";
                tim.SubItems.Add( itm );
                INPUT( itm, ec, b );
            }

            if (enable_inputs )
            {
                itm = new Em_TreeItem();
                bt.Val = 20;
                b = bt.GetBytes();
                Em_Byte4.OrBytes( b, bb );
                itm.Desc = "INPUT Ok";
                tim.SubItems.Add( itm );
                INPUT( itm, ec, b );
            }

            if (enable_inputs )
            {
                itm = new Em_TreeItem();
                bt.Val = 21;
                b = bt.GetBytes();
                Em_Byte4.OrBytes( b, bb );
                itm.Desc = "INPUT not Ok";
                tim.SubItems.Add( itm );
                INPUT( itm, ec, b );
            }

            if (enable_inputs )
            {
                itm = new Em_TreeItem();
                bt.Val = 24;
                b = bt.GetBytes();
                Em_Byte4.OrBytes( b, bb );
                itm.Desc = "INPUT Fault";
                tim.SubItems.Add( itm );
                INPUT( itm, ec, b );
            }

            if (enable_inputs )
            {
                itm = new Em_TreeItem();
                bt.Val = 25;
                b = bt.GetBytes();
                Em_Byte4.OrBytes( b, bb );
                itm.Desc = "INPUT not Fault";
                tim.SubItems.Add( itm );
                INPUT( itm, ec, b );
            }

            // PIO connection modes 40 to 42 need both inputs and connections enabled.
            if (enable_inputs && enable_connections )
            {
                itm = new Em_TreeItem();
                bt.Val = 40;
                b = bt.GetBytes();
                Em_Byte4.OrBytes( b, bb );
                itm.Desc = "PIO Connected";
                tim.SubItems.Add( itm );
                PIO( itm, ec, b );
            }

            if (enable_inputs && enable_connections )
            {
                itm = new Em_TreeItem();
                bt.Val = 41;
                b = bt.GetBytes();
                Em_Byte4.OrBytes( b, bb );
                itm.Desc = "PIO Disconnected";
                tim.SubItems.Add( itm );
                PIO( itm, ec, b );
            }

            if (enable_inputs && enable_connections )
            {
                itm = new Em_TreeItem();
                bt.Val = 42;
                b = bt.GetBytes();
                Em_Byte4.OrBytes( b, bb );
                itm.Desc = "PIO Conn Change";
                tim.SubItems.Add( itm );
                PIO( itm, ec, b );
            }

            // The tamper and PVJ modes are leaves with the low byte 0, and they are added after
            // the PIO modes even though their numbers are lower. This means tree order does not
            // follow code order.
            if (enable_inputs )
            {
                itm = new Em_TreeItem();
                bt.Val = 28;
                b = bt.GetBytes();
                Em_Byte4.OrBytes( b, bb );
                // This mode is a leaf, so its Bytes is set here instead of passing b to a lower
                // level.
                itm.Bytes = b;
                itm.Desc = "TAMPER Open";
                tim.SubItems.Add( itm );
            }

            if (enable_inputs )
            {
                itm = new Em_TreeItem();
                bt.Val = 29;
                b = bt.GetBytes();
                Em_Byte4.OrBytes( b, bb );
                itm.Bytes = b;
                itm.Desc = "TAMPER Close";
                tim.SubItems.Add( itm );
            }

            if (enable_inputs )
            {
                itm = new Em_TreeItem();
                bt.Val = 30;
                b = bt.GetBytes();
                Em_Byte4.OrBytes( b, bb );
                itm.Bytes = b;
                itm.Desc = "TAMPER Change";
                tim.SubItems.Add( itm );
            }

            if (enable_inputs )
            {
                itm = new Em_TreeItem();
                bt.Val = 32;
                b = bt.GetBytes();
                Em_Byte4.OrBytes( b, bb ); 
                itm.Bytes = b;
                itm.Desc = "PVJ Connect";
                tim.SubItems.Add( itm );
            }

            if (enable_inputs )
            {
                itm = new Em_TreeItem();
                bt.Val = 33;
                b = bt.GetBytes();
                Em_Byte4.OrBytes( b, bb ); 
                itm.Bytes = b;
                itm.Desc = "PVJ Disconnect";
                tim.SubItems.Add( itm );
            }

            if (enable_inputs )
            {
                itm = new Em_TreeItem();
                bt.Val = 34;
                b = bt.GetBytes();
                Em_Byte4.OrBytes( b, bb ); 
                itm.Bytes = b;
                itm.Desc = "PVJ Change";
                tim.SubItems.Add( itm );
            }
        }

        /// <summary>
        /// Fills one mode node with a fixed list of detector leaves; the count does not depend on
        /// anything in ec.
        /// </summary>
        private static void PDS( Em_TreeItem tim, Em_Common ec, byte[] bb )
        {
            tim.SubDesc = "PDS";
            Em_Byte4 bt = new Em_Byte4( 7, 0, 0 );
            // Detector indices run from 0 to 245 and are shown as 1 to 246. Index 246 and above is
            // left for the PIO entries.
            for (int i = 0; i < 246; i++)
            {
                Em_TreeItem itm = new Em_TreeItem();
                bt.Val = i;
                byte[] bbr = bt.GetBytes();
                Em_Byte4.OrBytes( bbr, bb );
                // Each leaf's Bytes holds the complete code: source, channel, mode and detector
                // index.
                itm.Bytes = bbr;
                itm.Desc = string.Format( "{0}", i+1 );
                tim.SubItems.Add( itm );
            }
        }

        private static void GROUP(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            // Group leaves sit in the same low byte as detector indices, so the mode byte alone
            // tells a group leaf from a detector leaf with the same index.
            tim.SubDesc = "GROUP";
            Em_Byte4 bt = new Em_Byte4(7, 0, 0);
            // Groups run from 0 to 63 and are shown as 1 to 64.
            for (int i = 0; i < 64; i++)
            {
                Em_TreeItem itm = new Em_TreeItem();
                bt.Val = i;
                byte[] bbr = bt.GetBytes();
                Em_Byte4.OrBytes(bbr, bb);
                itm.Bytes = bbr;
                itm.Desc = string.Format("{0}", i + 1);
                tim.SubItems.Add(itm);
            }
        }

        /// <summary>
        /// PVJ inputs use indices 0 to 7, and PIO entries use 246 to 253 in the same byte.
        /// </summary>
        private static void INPUT(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "INPUT";
            Em_Byte4 bt = new Em_Byte4(7, 0, 0);
            // The INPUT level has 16 children, 8 PVJ inputs then 8 PIO entries; the indices from 8
            // to 245 are never produced here.
            for (int i = 0; i < 8; i++)
            {
                Em_TreeItem itm = new Em_TreeItem();
                bt.Val = i;
                byte[] bbr = bt.GetBytes();
                Em_Byte4.OrBytes(bbr, bb);
                itm.Bytes = bbr;
                // PVJ inputs are labelled from 1, so index 0 is shown as "PVJ in 1".
                itm.Desc = string.Format("PVJ in {0}", i + 1);
                tim.SubItems.Add(itm);
            }
            for (int i = 246; i < 254; i++)
            {
                Em_TreeItem itm = new Em_TreeItem();
                bt.Val = i;
                byte[] bbr = bt.GetBytes();
                Em_Byte4.OrBytes(bbr, bb);
                itm.Bytes = bbr;
                // The label adds 1 to the raw index, so index 246 is shown as "PIO 247".
                itm.Desc = string.Format("PIO {0}", i + 1);
                tim.SubItems.Add(itm);
            }
        }
        /// <summary>
        /// Builds the same PIO index range as the second half of INPUT, so a PIO connection leaf
        /// and a PIO input leaf can share the low byte and differ only in mode, for example mode 40
        /// against mode 16.
        /// </summary>
        private static void PIO(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "PIO";
            Em_Byte4 bt = new Em_Byte4(7, 0, 0);
            for (int i = 246; i < 254; i++)
            {
                Em_TreeItem itm = new Em_TreeItem();
                bt.Val = i;
                byte[] bbr = bt.GetBytes();
                Em_Byte4.OrBytes(bbr, bb);
                itm.Bytes = bbr;
                // Labels match those in INPUT, so index 253 is shown as "PIO 254" in both lists.
                itm.Desc = string.Format("PIO {0}", i + 1);
                tim.SubItems.Add(itm);
            }
        }
    }
}
