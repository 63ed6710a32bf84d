/*
 * Reads the dynamic MAC address table from each installed board slot and returns every entry found
 * as one DynamicMacBbStatus array. For slots 0 to 3 (Slot1, Slot2, Slot3 and the IO slot) it
 * issues PgmDynamicMacBb reads one entry index at a time over the same connection. Each slot's
 * scan stops at the first entry whose Age is 0. The port-base and port-name tables passed to each
 * read depend on the slot's board type and, for the IO slot, on Version. Entries are appended in
 * slot order with no merging of duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmDynamicMacListBb : PgmProtocol
    {
        private ProductDetailIxneren Detail;
        private string[] PortNames;
        private int Version;

        public PgmDynamicMacListBb(ProductDetailIxneren d, string[] pname,int version)
        {
            Detail = d;
            PortNames = pname;
            Version = version;
        }

        protected override object ReadObject()
        {
            List<byte> buf = new List<byte>();
            List<DynamicMacBbStatus> macList = new List<DynamicMacBbStatus>();

            // Default eight-port layout. It is replaced only when a slot holds a board type
            // handled below, and a replacement carries over into the slots scanned after it.
            int[] pBases = new int[] { 0, 1, 2, 3, 4, 5, 6, 7 };
            string[] pNames = new string[] { "P0", "P1", "P2", "P3", "P4", "P5", "P6", "P7" };

            //Slot1
            if (Detail.Slot1 != ProductBbSlot.None)
            {
                // A Slot2G228 board adds three more positions (G1, G2, R0). The names and bases
                // are paired by index, so both arrays must stay the same length.
                if (Detail.Slot1 == ProductBbSlot.Slot2G228)
                {
                    pBases = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
                    pNames = new string[] { "P0", "P1", "P2", "P3", "P4", "P5", "P6", "P7", "G1", "G2", "R0" };
                }
                // Each slot has at most 8192 + 4 = 8196 entry indexes. An entry with Age 0 ends
                // the scan early, and that entry is not added.
                for (int i = 0; i < 8192 + 4; i++)
                {
                    // The first argument is the slot index (0 here, then 1, 2 and 3 below). The
                    // second is the entry index within that slot.
                    PgmDynamicMacBb protocol = new PgmDynamicMacBb(0, i, pBases, pNames);
                    DynamicMacBbStatus mac = (DynamicMacBbStatus)protocol.Read(Con);
                    if (mac.Age == 0)
                        break;
                    else
                        macList.Add(mac);
                }
            }

            //Slot2
            if (Detail.Slot2 != ProductBbSlot.None)
            {
                // The second slot uses the same bases as Slot1's G228 layout, but with its own
                // port and uplink names.
                if (Detail.Slot2 == ProductBbSlot.Slot2G228)
                {
                    pBases = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
                    pNames = new string[] { "P9", "P10", "P11", "P12", "P13", "P14", "P15", "P16", "G3", "G4", "R0" };
                }
                for (int i = 0; i < 8192 + 4; i++)
                {
                    PgmDynamicMacBb protocol = new PgmDynamicMacBb(1, i, pBases, pNames);
                    DynamicMacBbStatus mac = (DynamicMacBbStatus)protocol.Read(Con);
                    if (mac.Age == 0)
                        break;
                    else
                        macList.Add(mac);
                }
            }

            //Slot3
            if (Detail.Slot3 != ProductBbSlot.None)
            {
                // Slot3 has no board-specific layout. It uses whatever pBases and pNames were last
                // assigned above: the defaults, or the G228 tables if Slot1 or Slot2 set them.
                for (int i = 0; i < 8192 + 4; i++)
                {
                    PgmDynamicMacBb protocol = new PgmDynamicMacBb(2, i, pBases, pNames);
                    DynamicMacBbStatus mac = (DynamicMacBbStatus)protocol.Read(Con);
                    if (mac.Age == 0)
                        break;
                    else
                        macList.Add(mac);
                }
            }

            //IO
            if (Detail.SlotIo != ProductBbSlotIo.None)
            {
                // The Slot2G210 IO board maps five positions to names G4, G5, G6, U0 and U1.
                if (Detail.SlotIo == ProductBbSlotIo.Slot2G210)
                {
                    pBases = new int[] { 0, 1, 2, 3, 4 };
                    pNames = new string[] { "G4", "G5", "G6", "U0", "U1" };
                    // From Version 45 the bases skip 3. For example, U0 is read from base 4
                    // instead of 3, and U1 from 5 instead of 4.
                    if (Version >= 45)
                    {
                        pBases = new int[] { 0, 1, 2, 4, 5 };
                    }
                }
                for (int i = 0; i < 8192 + 4; i++)
                {
                    PgmDynamicMacBb protocol = new PgmDynamicMacBb(3, i, pBases, pNames);
                    DynamicMacBbStatus mac = (DynamicMacBbStatus)protocol.Read(Con);
                    if (mac.Age == 0)
                        break;
                    else
                        macList.Add(mac);
                }
            }

            // The result may be empty if no slot is installed or every slot's first entry has Age
            // 0.
            return macList.ToArray();
        }
    }
}
