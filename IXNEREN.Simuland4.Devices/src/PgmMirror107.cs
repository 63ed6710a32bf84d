/*
 * Reads and changes fields of a two-word register block on the device through Con.ExchangePacket,
 * one field per instance chosen by What. ReadObject and WriteObject both first fetch the whole
 * block with a one-byte request, and the code then reads the reply from the same list. They
 * rebuild two 32-bit big-endian words from reply bytes 1 to 8. A write then changes only the
 * chosen field and sends both words back, so every other bit is kept as read. For What 1, Remap
 * turns Addr into a bit position.
 */
using IXNEREN;
using System.Collections.Generic;
using System.Text;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Objekt na mosty a smerovace.
    /// </summary>
    public class PgmMirror107 : PgmProtocol
    {
        /// <summary>
        /// The What of the per-port contact bit (needs the remap table).
        /// </summary>
        public enum Direction
        {
            Egress = 1
        }

        protected int Addr;
        protected int What;
        protected int[] Remap;

        public PgmMirror107(int addr, int w)
        {
            Addr = addr;
            What = w;
        }
        /// <summary>
        /// Copies remap without the entries equal to 99, so positions in Remap count only the kept
        /// entries; {0, 99, 5} becomes {0, 5}, and Addr 1 then selects 5.
        /// </summary>
        public PgmMirror107(int addr, int w, int[] remap) :
            this(addr, w)
        {
            List<int> l = new List<int>();
            for (int i = 0; i < remap.Length; i++)
            {
                if (remap[i] != 99)
                    l.Add(remap[i]);
            }

            Remap = l.ToArray();
        }

        protected override object ReadObject()
        {
            StringBuilder sb = new StringBuilder();
            List<byte> opacket = new List<byte>();
            opacket.Add((byte)0xAB);
            Con.ExchangePacket(opacket);
            int[] data = new int[2];
            for (int i = 0; i < 2; i++)
            {
                data[i] = opacket[1 + i * 4] << 24 | opacket[2 + i * 4] << 16 | opacket[3 + i * 4] << 8 | opacket[4 + i * 4];
            }
            switch (What)
            {
                case 1: //stav kontaktu
                    // What 1 needs the three-argument constructor, since only it sets Remap; Addr
                    // indexes the filtered list, and the value found there is a bit number in the
                    // second word.
                    int remap = Remap[Addr];
                    bool rc = ((data[1] >> remap) & 0x01) > 0;
                    return rc;
                case 2: //stav povoleni na nekterem z portu
                    // Five bits, 16 to 20 of the first word, returned as 0 to 31.
                    int rc2 = (data[0] >> 16) & 0x001F;
                    return (rc2);
                case 3: //stav prepinacu patch
                    // Five bits, 5 to 9 of the first word.
                    int rc3 = (data[0] >> 5) & 0x1F;
                    return (rc3);
            }

            return null;
        }

        /// <summary>
        /// The write is read-modify-write: the current block is fetched first so the fields not
        /// chosen by What go back unchanged.
        /// </summary>
        protected override void WriteObject(object o)
        {
            StringBuilder sb = new StringBuilder();
            List<byte> opacket = new List<byte>();
            opacket.Add((byte)0xAB);
            Con.ExchangePacket(opacket);
            int[] data = new int[2];
            for (int i = 0; i < 2; i++)
            {
                data[i] = opacket[1 + i * 4] << 24 | opacket[2 + i * 4] << 16 | opacket[3 + i * 4] << 8 | opacket[4 + i * 4];
            }

            switch (What)
            {
                case 1: //stav kontaktu
                    bool on = (bool)o;
                    int remap = Remap[Addr];
                    // Clears the bit, then sets it only for true; with Remap[Addr] equal to 7 the
                    // mask is 0x80.
                    data[1] &= ~(1 << remap);
                    data[1] |= on ? 1 << remap : 0;
                    break;
                case 2: //stav povoleni na nekterem z portu
                    int rc = (int)o;
                    // Masking to five bits keeps the value inside its field, so 0x25 is stored as
                    // 0x05 instead of spilling into bit 21.
                    rc &= 0x1F;
                    data[0] &= ~0x1F0000;
                    data[0] |= rc << 16;
                    break;
                case 3: //stav prepinacu patch
                    int rc3 = (int)o;
                    rc3 &= 0x1F;
                    data[0] &= ~0x3E0;
                    data[0] |= rc3 << 5;
                    break;
            }
            opacket.Clear();
            // The write request carries no address: the opcode is followed by the two words, high
            // byte first.
            opacket.Add((byte)0xAA);
            for (int i = 0; i < data.Length; i++)
            {
                opacket.Add((byte)((data[i] >> 24) & 0xFF));
                opacket.Add((byte)((data[i] >> 16) & 0xFF));
                opacket.Add((byte)((data[i] >> 8) & 0xFF));
                opacket.Add((byte)((data[i] >> 0) & 0xFF));
            }
            Con.ExchangePacket(opacket);
        }
    }
}
