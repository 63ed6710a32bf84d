/*
 * Handles one input channel addressed by two offset bytes, in group 0x01 of the device protocol. A
 * read sends 0x71 0x01 and the offsets, then takes the reply from the same list: What 1 gives bit
 * 0 of byte 1 as a bool, and What 2 gives byte 2 as an int. A write first reads both bytes,
 * changes only the field that What selects, and sends both back with 0x70, so the other byte keeps
 * its current value.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmIn : PgmProtocol
    {
        protected int DataOffset;
        protected int DataOffset2;
        protected int What;
        public PgmIn(int d, int d2, int w)
        {
            DataOffset = d;
            DataOffset2 = d2;
            What = w;
        }
        protected override object ReadObject()
        {
            List<byte> Data = new List<byte>();
            Data.Add(0x71);
            Data.Add(0x01);
            Data.Add((byte)DataOffset);
            Data.Add((byte)DataOffset2);
            Con.ExchangePacket(Data);
            switch(What)
            {
                case 1:
                    // Only bit 0 of Data[1] is read, the same bit a write changes.
                    if ((Data[1] & 0x01) != 0) return true;
                    return false;
                case 2:
                    return (int)Data[2];
                default:
                    break;
            }

            return null;
        }
        protected override void WriteObject(object o)
        {
            List<byte> Data = new List<byte>();
            Data.Add(0x71);
            Data.Add(0x01);
            Data.Add((byte)DataOffset);
            Data.Add((byte)DataOffset2);
            Con.ExchangePacket(Data);

            switch(What)
            {
                case 1:
                    bool b = (bool)o;
                    int b1 = Data[1];
                    // Clearing bit 0 and then OR-ing in the new flag keeps bits 1 to 7, so 0x36
                    // with true becomes 0x37.
                    b1 &= 0xfe;
                    b1 |= (b == true ? 1 : 0);
                    Data[1] = (byte)b1;
                    break;
                case 2:
                    int i = (int)o;
                    // Only the low 8 bits are kept, so 300 is stored as 44.
                    Data[2] = (byte)i;
                    break;
                default:
                    break;
            }

            List<byte> Data2 = new List<byte>();
            Data2.Add(0x70);
            Data2.Add(0x01);
            Data2.Add((byte)DataOffset);
            Data2.Add((byte)DataOffset2);
            Data2.Add(Data[1]);
            Data2.Add(Data[2]);
            Con.ExchangePacket(Data2);
        }
    }
}
