/*
 * Reads and writes one of two 32-bit rate words for the port Addr. What 0, matching
 * Direction.Ingress, is the first word, and What 1, matching Direction.Egress, is the second. A
 * read sends request 0xAF with the low byte of Addr and rebuilds both words big-endian from reply
 * bytes 1 to 8. A write fetches both words, replaces the chosen one and sends request 0xAE with
 * both.
 */
using IXNEREN;
using System.Collections.Generic;
using System.Text;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Objekt na nastaveni rate limitu na portech.
    /// </summary>
    public class PgmRate107 : PgmProtocol
    {
        /// <summary>
        /// The What: incoming or outgoing rate word.
        /// </summary>
        public enum Direction
        {
            Ingress = 0,
            Egress = 1
        }

        protected int Addr;
        protected int What;
        public PgmRate107(int addr, int w)
        {
            Addr = addr;
            What = w;
        }

        protected override object ReadObject()
        {
            StringBuilder sb = new StringBuilder();
            List<byte> opacket = new List<byte>();
            opacket.Add((byte)0xAF);
            // Only the low byte of Addr is sent, so Addr 257 addresses the same entry as 1.
            opacket.Add((byte)(Addr & 0xFF));
            Con.ExchangePacket(opacket);
            int[] data = new int[2];
            for (int i = 0; i < 2; i++)
            {
                data[i] = opacket[1 + i * 4] << 24 | opacket[2 + i * 4] << 16 | opacket[3 + i * 4] << 8 | opacket[4 + i * 4];
            }
            switch (What)
            {
                case 0: //rychlost prichozi
                    return data[0];
                case 1: //rychlost odchozi
                    return data[1];
            }

            return null;
        }

        protected override void WriteObject(object o)
        {
            StringBuilder sb = new StringBuilder();
            List<byte> opacket = new List<byte>();
            opacket.Add((byte)0xAF);
            opacket.Add((byte)(Addr & 0xFF));
            Con.ExchangePacket(opacket);
            int[] data = new int[2];
            for (int i = 0; i < 2; i++)
            {
                data[i] = opacket[1 + i * 4] << 24 | opacket[2 + i * 4] << 16 | opacket[3 + i * 4] << 8 | opacket[4 + i * 4];
            }

            // The other word is written back as read; for a What other than 0 or 1, both words are
            // resent unchanged.
            switch (What)
            {
                case 0: //rychlost prichozi
                    // The int is stored whole, with no range check, and goes out as four bytes,
                    // high byte first.
                    data[0] = (int)o;
                    break;
                case 1: //rychlost odchozi
                    data[1] = (int)o;
                    break;
            }
            opacket.Clear();
            opacket.Add((byte)0xAE);
            opacket.Add((byte)(Addr & 0xFF));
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
