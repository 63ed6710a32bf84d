/*
 * Reads one 32-bit counter for Port at DataOffset with request 0x51 and subcode 16, and returns it
 * multiplied by 4.
 */
using IXNEREN;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Objekt na smerovace.
    /// </summary>
    public class PgmPortStats : PgmProtocol
    {
        protected int Port;
        protected int DataOffset;
        public PgmPortStats(int port, int ofst)
        {
            Port = port;
            DataOffset = ofst;
        }

        protected override object ReadObject()
        {
            List<byte> opacket = new List<byte>();
            opacket.Add((byte)0x51);
            opacket.Add((byte)16);
            opacket.Add((byte)Port);
            opacket.Add((byte)DataOffset);
            Con.ExchangePacket(opacket);

            // Bytes 1 to 4 form a big-endian int. A first byte of 0x80 or more gives a negative
            // value, and raw values of 0x20000000 and above wrap past int range when multiplied.
            int rc = (opacket[1] << 24 | opacket[2] << 16 | opacket[3] << 8 | opacket[4]) * 4;
            return rc;
        }
    }
}
