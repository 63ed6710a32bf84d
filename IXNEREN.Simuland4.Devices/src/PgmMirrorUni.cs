/*
 * Reads and writes one byte-wide device value per instance, with What sent as the second byte of
 * both the read request (0xC3) and the write request (0xC2). What 1 and 2 behave alike, and any
 * other What reads as null.
 */
using IXNEREN;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Objekt na vnitrni analogove hodnoty.
    /// </summary>
    public class PgmMirrorUni : PgmProtocol
    {
        protected int What;

        public PgmMirrorUni(int w)
        {
            What = w;
        }

        protected override object ReadObject()
        {
            List<byte> opacket = new List<byte>();
            opacket.Add((byte)0xC3);
            opacket.Add((byte)What);
            Con.ExchangePacket(opacket);
            switch (What)
            {
                case 1: //datum CPU // if powerup
                    // Reply byte 1 is widened to int, so the result is always 0 to 255.
                    return (int)opacket[1];
                case 2: //datum CPU
                    return (int)opacket[1];
            }

            return null;
        }

        protected override void WriteObject(object o)
        {
            List<byte> opacket = new List<byte>();
            opacket.Add((byte)0xC2);
            opacket.Add((byte)What);
            int rc = 0;
            switch (What)
            {
                case 1: //datum CPU // if powerup
                    rc = (int)o;
                    break;
                case 2: //datum CPU
                    rc = (int)o;
                    break;
            }
            // Only the low byte of rc is sent, so 256 goes out as 0; for an unknown What the byte
            // is 0.
            opacket.Add((byte)(rc));
            Con.ExchangePacket(opacket);
        }
    }
}
