/*
 * Builds the MIOS branch of the event-code tree, with one node per MIOS input configuration, each
 * expanded into digital modes and, under Direct, an active level. Each level sets its own field of
 * the 32-bit code and ORs in its parent's bytes, so a leaf's Bytes holds source, channel, mode and
 * level. When no configuration matches, the method returns before creating the branch, so the tree
 * gets no MIOS node.
 */
using IXNEREN.Simuland4.Devices;
using System.Linq;

namespace IXNEREN.Projects
{
    public static class Em_CreateInMios
    {
        public static void Mios(Em_TreeItem tr, Em_Common ec)
        {
            IKey[] cfgs = ec.Cfgs.Where(w => w is IEvent_MiosIn).ToArray();
            if (cfgs.Length == 0) return;

            Em_TreeItem tim = new Em_TreeItem();
            tim.Desc = "MIOS";
            tim.SubDesc = "CHANNEL";
            // val is the MIOS source code written into the top byte.
            tim.Byte4 = new Em_Byte4(msb: 31, lsb: 24, val: 8);

            // The first byte is the same for all lines 
            byte[] mios_bb = tim.Byte4.GetBytes();

            Em_Byte4 bt = new Em_Byte4(23, 16, 0);
            // The channel index in bits 23..16 is the position in the filtered array, starting at
            // 0.
            for (int i = 0; i < cfgs.Length; i++)
            {
                Em_TreeItem itm = new Em_TreeItem();
                bt.Val = i;
                byte[] bb = bt.GetBytes();
                Em_Byte4.OrBytes(bb, mios_bb);

                itm.DescPrefix = C_Label.GetPrefix( cfgs[i] );
                itm.DescLabel = C_Label.GetLabel( ec.DevMet.Labels, cfgs[i] );
                itm.Cfg = cfgs[i];
                tim.SubItems.Add(itm);
                DigitalMode( itm, ec, bb );
            }
            tr.SubItems.Add(tim);
        }

        /// <summary>
        /// Modes go in bits 15..8. Close 0 and Open 1 are leaves, Direct 2 is a branch with no
        /// Bytes of its own, and Change 3 appears only when ec.Ezs_enable_change is set.
        /// </summary>
        private static void DigitalMode(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "DIGITAL MODE";
            Em_Byte4 bt = new Em_Byte4(15, 8, 0);

            Em_TreeItem itm = new Em_TreeItem();
            bt.Val = 0;
            byte[] b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Bytes = b;
            itm.Desc = "Close";
            tim.SubItems.Add(itm);

            itm = new Em_TreeItem();
            bt.Val = 1;
            b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Bytes = b;
            itm.Desc = "Open";
            tim.SubItems.Add(itm);

            itm = new Em_TreeItem();
            bt.Val = 2;
            b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Desc = "Direct";
            tim.SubItems.Add(itm);
            DigitalModeDirect(itm, ec, b);

            if (ec.Ezs_enable_change)
            {
                itm = new Em_TreeItem();
                bt.Val = 3;
                b = bt.GetBytes();
                Em_Byte4.OrBytes(b, bb);
                itm.Bytes = b;
                itm.Desc = "Change";
                tim.SubItems.Add(itm);
            }
        }

        /// <summary>
        /// Adds the active level in bits 7..0 under Direct, Closed 0 and Opened 1. For example,
        /// channel 0 with Direct and Opened sets the fields 8, 0, 2, 1.
        /// </summary>
        private static void DigitalModeDirect(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "ACTIVE";
            Em_Byte4 bt = new Em_Byte4(7, 0, 0);

            Em_TreeItem itm = new Em_TreeItem();
            bt.Val = 0;
            byte[] b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Bytes = b;
            itm.Desc = "Closed";
            tim.SubItems.Add(itm);

            itm = new Em_TreeItem();
            bt.Val = 1;
            b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Bytes = b;
            itm.Desc = "Opened";
            tim.SubItems.Add(itm);
        }
    }
}
