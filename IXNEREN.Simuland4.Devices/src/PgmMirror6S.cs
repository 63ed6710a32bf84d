/*
 * Reads and writes one byte-sized device value selected by What, which is sent as the second byte
 * of both the read request (0x73) and the write request (0x72). What 1 and 2 are numbers where a
 * raw 0 stands for 255 in both directions, and What 3 and 4 are flags.
 */
using IXNEREN;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Objekt na mosty a smerovace.
    /// </summary>
    public class PgmMirror6S : PgmProtocol
    {
        protected int What;
        public PgmMirror6S(int w)
        {
            What = w;
        }

        protected override object ReadObject()
        {
            List<byte> opacket = new List<byte>();
            opacket.Add((byte)0x73);
            opacket.Add((byte)What);
            Con.ExchangePacket(opacket);
            switch (What)
            {
                case 1: 
                    int temperature = opacket[1];
                    // A raw 0 is shown as 255; WriteObject undoes this by sending 0 for 255, so a
                    // value that is read and written back stays unchanged.
                    if (temperature == 0) temperature = 255;
                    return temperature;

                case 2:
                    int rc2 = opacket[1];
                    if (rc2 == 0) rc2 = 255;
                    return (rc2);

                case 3:
                    // Any nonzero byte counts as true.
                    bool rc3 = opacket[1] != 0;
                    return (rc3);

                case 4:
                    bool rc4 = opacket[1] != 0;
                    return (rc4);
            }

            return null;
        }

        protected override void WriteObject(object o)
        {
            List<byte> opacket = new List<byte>();
            opacket.Add((byte)0x72);
            opacket.Add((byte)What);
            // For a What outside 1 to 4, data stays 0 and a zero byte is still sent.
            int data = 0;
            switch (What)
            {
                case 1: 
                    data = (int)o;
                    if (data == 255) data = 0;
                    break;

                case 2: 
                    data = (int)o;
                    if (data == 255) data = 0;
                    break;
                case 3: 
                    bool rc3 = (bool)o;
                    data = rc3 == true ? 1 : 0;
                    break;
                case 4: 
                    bool rc4 = (bool)o;
                    data = rc4 == true ? 1 : 0;
                    break;
            }
            // Only the low byte of data is sent, so 300 goes out as 44.
            opacket.Add((byte)data);

            Con.ExchangePacket(opacket);
        }
    }
}
