/*
 * Reads and writes one 32-bit value on the device in a single packet exchange, addressed by two
 * offset bytes. A read sends 0x71 0x03 and the two offsets, then takes a big-endian int from bytes
 * 1 to 4 of the same list after the exchange. A write sends 0x70 0x03, the offsets and the four
 * value bytes. The first offset picks the type: 1 is a bool, and 16 to 23 are ints.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmEzs : PgmProtocol
    {
        protected int DataOffset;
        protected int DataOffset2;
        public PgmEzs(int d,int d2)
        {
            DataOffset = d;
            DataOffset2 = d2;
        }

        protected override object ReadObject()
        {
            List<byte> Data = new List<byte>();
            Data.Add(0x71);
            Data.Add(0x03);
            Data.Add((byte)DataOffset);
            Data.Add((byte)DataOffset2);
            Con.ExchangePacket(Data);
            // The reply is big-endian: bytes 0x00 0x00 0x01 0x2C give 300.
            int ret = Data[1] << 24 | Data[2] << 16 | Data[3] << 8 | Data[4];
            switch(DataOffset)
            {
                case 1:
                    // Only a positive value reads as true, so a reply with the top bit set is
                    // negative and reads as false.
                    if (ret > 0) return true;
                    else return false;
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                case 21:
                case 22:
                case 23:
                    return ret;
                default:
                    break;
            }

            return null;
        }

        protected override void WriteObject(object o)
        {
            int d = 0;
            switch(DataOffset)
            {
                case 1:
                    d = ((bool)o) == true ? 1 : 0;
                    break;
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                case 21:
                case 22:
                case 23:
                    d = (int)o;
                    break;
                // For any other offset d stays 0, so zero is written.
                default:
                    break;
            }

            List<byte> Data = new List<byte>();
            Data.Add(0x70);
            Data.Add(0x03);
            Data.Add((byte)DataOffset);
            Data.Add((byte)DataOffset2);
            Data.Add((byte)((d >> 24) & 0xff));
            Data.Add((byte)((d >> 16) & 0xff));
            Data.Add((byte)((d >> 8) & 0xff));
            Data.Add((byte)((d >> 0) & 0xff));

            Con.ExchangePacket(Data);
        }
    }
}
