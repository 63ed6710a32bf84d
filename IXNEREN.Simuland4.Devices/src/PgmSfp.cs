/*
 * Reads the state of the module selected by Idx. Idx 1 asks whether the module is present, and Idx
 * 2 reads 128 bytes in sixteen 8-byte requests and returns them as a text report. Any other Idx
 * returns null without talking to the device.
 */
using IXNEREN;
using System;
using System.Collections.Generic;
using System.Text;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Objekt na SFP.
    /// </summary>
    public class PgmSfp : PgmProtocol
    {
        protected int Idx;
        public PgmSfp(int idx)
        {
            Idx = idx;
        }

        protected override object ReadObject()
        {
            List<byte> opacket = new List<byte>();

            // Only Idx 1 uses this exchange; Idx 2 builds its own request for each block.
            if (Idx == 1)
            {
                opacket.Add((byte)0xDD);
                opacket.Add((byte)0x04);
                opacket.Add((byte)4);
                opacket.Add((byte)4);
                opacket.Add((byte)4);
                opacket.Add((byte)4);
                Con.ExchangePacket(opacket);
            }

            switch (Idx)
            {
                case 1: //je zasunut v konektoru
                    // Present when reply byte 1 is nonzero.
                    return opacket[1] > 0;
                case 2: //EEPROM
                    StringBuilder sb = new StringBuilder();
                    int[] ee = new int[128];
                    for (int i = 0; i < 16; i++)
                    {
                        opacket = new List<byte>();
                        opacket.Add((byte)0xDD);
                        opacket.Add((byte)0x05);
                        // The third byte is the start offset, 0, 8, and so on up to 120, and reply
                        // bytes 1 to 8 fill ee at that offset.
                        opacket.Add((byte)(i * 8));
                        opacket.Add((byte)0);
                        opacket.Add((byte)0);
                        opacket.Add((byte)0);
                        Con.ExchangePacket(opacket);
                        for (int j = 0; j < 8; j++)
                        {
                            ee[j + i * 8] = opacket[1 + j];
                        }
                    }
                    // Hex dump, eight values per line, each followed by a space.
                    for (int i = 0; i < 128; i++)
                    {
                        sb.AppendFormat("{0:X2} ", ee[i]);
                        if ((i % 8) == 7) sb.AppendLine("");
                    }
                    sb.AppendLine("");

                    // Entries 20 to 35 and 40 to 55 are then printed as characters, one per byte,
                    // each followed by a space.
                    for (int i = 20; i <= 35; i++)
                    {
                        sb.AppendFormat("{0} ", (Char)ee[i]);
                    }
                    sb.AppendLine("");
                    for (int i = 40; i <= 55; i++)
                    {
                        sb.AppendFormat("{0} ", (Char)ee[i]);
                    }
                    sb.AppendLine("");
                    sb.AppendLine("KONEC");

                    // Sums entries 0 to 62 and keeps the low byte, which is printed under
                    // "Vypocet" next to entry 63 under "Nacteno"; if the sum is 0x1234, the line
                    // shows 34.
                    int crc = 0;
                    for (int i = 0; i <= 62; i++)
                        crc += ee[i];

                    sb.AppendFormat("Nacteno: {0:X2}", ee[63]);
                    sb.AppendLine();
                    crc &= 0xFF;
                    sb.AppendFormat("Vypocet: {0:X2} ", crc);
                    sb.AppendLine();
                    sb.AppendLine("KONEC");

                    return sb.ToString();
            }

            return null;
        }
    }
}
