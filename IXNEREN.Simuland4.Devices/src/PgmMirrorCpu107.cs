/*
 * Reads and sets single bits of one device status byte: bit 0 for What 1 and bit 1 for What 2.
 * Reads use request 0xB3 and take reply byte 2; writes first read that byte, change only the
 * chosen bit and send the result with request 0xB2.
 */
using IXNEREN;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Objekt na cteni stavu vnitrnich V/V.
    /// </summary>
    public class PgmMirrorCpu107 : PgmProtocol
    {
        protected int What;

        public PgmMirrorCpu107(int w)
        {
            What = w;
        }

        protected override object ReadObject()
        {
            List<byte> opacket = new List<byte>();
            opacket.Add((byte)0xB3);
            opacket.Add((byte)0);
            Con.ExchangePacket(opacket);
            switch (What)
            {
                case 1: //led RED
                    // The bits are in reply byte 2; reply byte 1 is not used.
                    return ((opacket[2] & 0x01) != 0);
                case 2: //led YELLOW
                    return ((opacket[2] & 0x02) != 0);
            }

            return null;
        }

        protected override void WriteObject(object o)
        {
            List<byte> opacket = new List<byte>();
            opacket.Add((byte)0xB3);
            opacket.Add((byte)0);
            Con.ExchangePacket(opacket);
            // Starting from the current byte keeps every bit except the chosen one: with 0x03 read
            // and What 1 set to false, 0x02 is sent.
            int rc = opacket[2];
            switch (What)
            {
                case 1: //led RED
                    if ((bool)o)
                        rc |= (0x01);
                    else
                        rc &= (~0x01);
                    break;
                case 2: //led YELLOW
                    if ((bool)o)
                        rc |= (0x02);
                    else
                        rc &= (~0x02);
                    break;
            }
            opacket.Clear();
            opacket.Add((byte)0xB2);
            opacket.Add((byte)0);
            // rc comes from one byte and only gains or loses bit 0 or 1, so this high byte is
            // always 0.
            opacket.Add((byte)(rc >> 8));
            opacket.Add((byte)(rc >> 0));
            Con.ExchangePacket(opacket);
        }
    }
}
