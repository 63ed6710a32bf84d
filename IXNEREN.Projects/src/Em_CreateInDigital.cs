/*
 * Builds the DIGITAL branch of the event-code tree: one channel per IEvent_Digital configuration,
 * plus numbered tamper channels when Dig_enable_change is set. Digital adds the group node with
 * value 1 and calls DigitalMode for each channel. The Direct mode is expanded by DigitalModeDirect
 * into Closed and Opened leaves. Bytes are ORed level by level and passed down.
 */
using System;
using System.Linq;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Projects
{
    /// <summary>
    /// Create externals controller events for configuration															 
    /// </summary>
    public static class Em_CreateInDigital
    {
        /// <summary>
        /// Create and add tree item for Digital  
        /// </summary>
        //#################################################################################################
        public static void Digital(Em_TreeItem tr, Em_Common ec)
        {
            IKey[] arr = ec.Cfgs.Where((w) => (w is IEvent_Digital)).ToArray();
            // Returning here also skips the tamper channels, so tampers appear only when at least
            // one digital configuration exists.
            if (arr.Length == 0) { return; }
            Em_TreeItem it = new Em_TreeItem();

            it.Desc = "DIGITAL";
            it.SubDesc = "CHANNEL";
            it.Byte4 = new Em_Byte4(31, 24, 1);
            Byte[] bb0 = it.Byte4.GetBytes();
            Em_Byte4 b4 = new Em_Byte4(23, 16, 0);

            for (int i = 0; i < arr.Length; i++)
            {
                Em_TreeItem itc = new Em_TreeItem();
                b4.Val = i;
                Byte[] bb1 = b4.GetBytes();
                Em_Byte4.OrBytes(bb1, bb0);
                itc.DescPrefix = C_Label.GetPrefix(arr[i]);
                itc.DescLabel = C_Label.GetLabel(ec.DevMet.Labels, arr[i]);
                itc.Cfg = arr[i];
                it.SubItems.Add(itc);
                DigitalMode(itc, ec, bb1);
            }
            if (ec.Dig_enable_change == true)
            {
                // Tamper channels continue the index after the configured channels: with three
                // configs and Dig_tampers of 2, they get indices 3 and 4 and the labels TAMPER 1
                // and TAMPER 2.
                for (int i = 0; i < ec.Dig_tampers; i++)
                {
                    Em_TreeItem itc = new Em_TreeItem();
                    b4.Val = i + arr.Length;
                    Byte[] bb1 = b4.GetBytes();
                    Em_Byte4.OrBytes(bb1, bb0);
                    // Tamper nodes get a fixed Desc instead of a prefix, label and Cfg.
                    itc.Desc = string.Format("TAMPER {0}", i + 1);
                    it.SubItems.Add(itc);
                    DigitalMode(itc, ec, bb1);
                }
            }
            tr.SubItems.Add(it);
        }
        //#################################################################################################
        private static void DigitalMode(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "DIGITAL MODE";
            Em_Byte4 mode = new Em_Byte4(15, 8, 0);

            Em_TreeItem im0 = new Em_TreeItem();
            mode.Val = 0;
            Byte[] bb0 = mode.GetBytes();
            Em_Byte4.OrBytes(bb0, bb);
            // Close and Open are leaves with full codes, while Direct has no Bytes of its own and
            // gets its active-state leaves below.
            im0.Bytes = bb0;
            im0.Desc = "Close";
            tim.SubItems.Add(im0);
            Em_TreeItem im1 = new Em_TreeItem();
            mode.Val = 1;
            Byte[] bb1 = mode.GetBytes();
            Em_Byte4.OrBytes(bb1, bb);
            im1.Bytes = bb1;
            im1.Desc = "Open";
            tim.SubItems.Add(im1);
            Em_TreeItem im2 = new Em_TreeItem();
            mode.Val = 2;
            Byte[] bb2 = mode.GetBytes();
            Em_Byte4.OrBytes(bb2, bb);
            im2.Desc = "Direct";
            tim.SubItems.Add(im2);
            DigitalModeDirect(im2, ec, bb2);
            // The Change leaf, mode 3, appears only when Dig_enable_change is set, the same flag
            // that enables the tamper channels.
            if (ec.Dig_enable_change == true)
            {
                Em_TreeItem im3 = new Em_TreeItem();
                mode.Val = 3;
                Byte[] bb3 = mode.GetBytes();
                Em_Byte4.OrBytes(bb3, bb);
                im3.Bytes = bb3;
                im3.Desc = "Change";
                tim.SubItems.Add(im3);
            }
        }
        //#################################################################################################
        private static void DigitalModeDirect(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "ACTIVE";
            // Closed is state 0 and Opened is state 1; for example channel 2, Direct, Opened is
            // the OR of group 1, channel 2, mode 2 and state 1.
            Em_Byte4 state = new Em_Byte4(7, 0, 0);

            Em_TreeItem im0 = new Em_TreeItem();
            state.Val = 0;
            Byte[] bb0 = state.GetBytes();
            Em_Byte4.OrBytes(bb0, bb);
            im0.Bytes = bb0;
            im0.Desc = "Closed";
            tim.SubItems.Add(im0);
            Em_TreeItem im1 = new Em_TreeItem();
            state.Val = 1;
            Byte[] bb1 = state.GetBytes();
            Em_Byte4.OrBytes(bb1, bb);
            im1.Bytes = bb1;
            im1.Desc = "Opened";
            tim.SubItems.Add(im1);
        }
    }
}
