/*
 * Builds the MAMBA branch of an event-code tree, with one node per unit configuration and one per
 * sector configuration, and expands each node into modes and then states. Each level writes its
 * own field of a 32-bit code through Em_Byte4 and ORs in the bytes it inherits from its parent, so
 * a leaf's Bytes carries source, index, mode and state together. Only leaves receive Bytes.
 * Intermediate nodes carry descriptions and, for units and sectors, the configuration and its
 * label. The branch is appended to the caller's tree even when no configuration matches.
 */
using IXNEREN.Simuland4.Devices;
using System.Linq;

namespace IXNEREN.Projects
{
    public static class Em_CreateInMamba
    {
        /// <summary>
        /// Sector indices start here, in the same bits 23..16 that hold unit indices, so the first
        /// sector is 128 and stays apart from unit indices 0..127.
        /// </summary>
        private static readonly int SECTOR_OFFSET = 128;

        public static void Mamba( Em_TreeItem tr, Em_Common ec )
        {
            // Configurations are split by interface type, and their order in ec.Cfgs decides each
            // entry's index.
            IKey[] unitCfgs = ec.Cfgs.Where( w => w is IEvent_AppMambaUnit ).ToArray();
            IKey[] sectorCfgs = ec.Cfgs.Where(w => w is IEvent_AppMambaSector).ToArray();

            Em_TreeItem tim = new Em_TreeItem();
            tim.Desc = "MAMBA";
            tim.SubDesc = "SOURCE";
            // The val value is the fixed source code for MAMBA, placed in the top byte shared
            // by every code below.
            tim.Byte4 = new Em_Byte4( msb: 31, lsb: 24, val: 26 );

            // The first byte is the same for all lines 
            byte[] amb_bb = tim.Byte4.GetBytes();

            // One Em_Byte4 for bits 23..16 is reused across both loops, and only Val changes
            // before each GetBytes.
            Em_Byte4 bt = new Em_Byte4( 23, 16, 0 );
            for (int i = 0; i < unitCfgs.Length; i++)
            {
                Em_TreeItem itm = new Em_TreeItem();
                bt.Val = i;
                byte[] bb = bt.GetBytes();
                // Merges the source byte into the index field, so unit 2 yields a code with 26 in
                // bits 31..24 and 2 in bits 23..16.
                Em_Byte4.OrBytes( bb, amb_bb );

                itm.DescPrefix = C_Label.GetPrefix( unitCfgs[i] );
                itm.DescLabel = C_Label.GetLabel( ec.DevMet.Labels, unitCfgs[i] );
                itm.Cfg = unitCfgs[i];
                tim.SubItems.Add( itm );
                UnitMode( itm, ec, bb );
            }

            // i runs from 128 to 127 plus the sector count and is written as the index, while
            // subtracting SECTOR_OFFSET recovers the array position, so the second sector gets
            // index 129.
            for (int i = SECTOR_OFFSET; i < sectorCfgs.Length+SECTOR_OFFSET; i++)
            {
                Em_TreeItem itm = new Em_TreeItem();
                bt.Val = i;
                byte[] bb = bt.GetBytes();
                Em_Byte4.OrBytes( bb, amb_bb );

                itm.DescPrefix = C_Label.GetPrefix(sectorCfgs[i - SECTOR_OFFSET]);
                itm.DescLabel = C_Label.GetLabel(ec.DevMet.Labels, sectorCfgs[i - SECTOR_OFFSET]);
                itm.Cfg = sectorCfgs[i - SECTOR_OFFSET];
                tim.SubItems.Add(itm);
                SectorMode(itm, ec, bb);
            }
            tr.SubItems.Add( tim );
        }

        /// <summary>
        /// Gives a sector two modes in bits 15..8, 0 for Alarm all and 1 for Alarm any, and State
        /// expands each of them.
        /// </summary>
        private static void SectorMode( Em_TreeItem tim, Em_Common ec, byte[] bb )
        {
            tim.SubDesc = "MODE";
            Em_Byte4 bt = new Em_Byte4(15, 8, 0);

            Em_TreeItem itm = new Em_TreeItem();
            bt.Val = 0;
            byte[] b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Desc = "Alarm all";
            tim.SubItems.Add(itm);
            State(itm, ec, b);

            itm = new Em_TreeItem();
            bt.Val = 1;
            b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Desc = "Alarm any";
            tim.SubItems.Add(itm);
            State(itm, ec, b);
        }
        /// <summary>
        /// Gives a unit four modes in bits 15..8, numbered 0 to 3 in the order they are added, and
        /// State expands each of them.
        /// </summary>
        private static void UnitMode( Em_TreeItem tim, Em_Common ec, byte[] bb )
        {
            tim.SubDesc = "MODE";
            Em_Byte4 bt = new Em_Byte4( 15, 8, 0 );

            Em_TreeItem itm = new Em_TreeItem();
            bt.Val = 0;
            byte[] b = bt.GetBytes();
            Em_Byte4.OrBytes( b, bb );
            itm.Desc = "Connection";
            tim.SubItems.Add( itm );
            State( itm, ec, b );

            itm = new Em_TreeItem();
            bt.Val = 1;
            b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Desc = "Alarm";
            tim.SubItems.Add(itm);
            State(itm, ec, b);

            itm = new Em_TreeItem();
            bt.Val = 2;
            b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Desc = "Tamper 1";
            tim.SubItems.Add(itm);
            State(itm, ec, b);

            itm = new Em_TreeItem();
            bt.Val = 3;
            b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Desc = "Tamper 2";
            tim.SubItems.Add(itm);
            State(itm, ec, b);
        }

        /// <summary>
        /// Adds four leaves in bits 7..0, True 0, False 1, Direct 2 and Change 3, and each one
        /// stores the full combined bytes. Traced example: unit 2, mode Alarm and state Direct give
        /// the fields 26, 2, 1, 2 from the top byte down.
        /// </summary>
        private static void State( Em_TreeItem tim, Em_Common ec, byte[] bb )
        {
            tim.SubDesc = "";
            Em_Byte4 bt = new Em_Byte4( 7, 0, 0 );

            Em_TreeItem itm = new Em_TreeItem();
            bt.Val = 0;
            byte[] b = bt.GetBytes();
            Em_Byte4.OrBytes( b, bb );
            itm.Bytes = b;
            itm.Desc = "True";
            tim.SubItems.Add( itm );

            itm = new Em_TreeItem();
            bt.Val = 1;
            b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Bytes = b;
            itm.Desc = "False";
            tim.SubItems.Add(itm);

            itm = new Em_TreeItem();
            bt.Val = 2;
            b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Bytes = b;
            itm.Desc = "Direct";
            tim.SubItems.Add(itm);

            itm = new Em_TreeItem();
            bt.Val = 3;
            b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Bytes = b;
            itm.Desc = "Change";
            tim.SubItems.Add(itm);
        }
    }
}
