/*
 * Handles one output channel addressed by two offset bytes, in group 0x21 of the device protocol.
 * Byte 1 of the reply carries three flags in bits 0, 1 and 2, picked by What 1 to 3. Bytes 2 and 3
 * hold a 16-bit big-endian value, picked by What 4. A write reads these three bytes with 0x71,
 * changes the selected field and sends all three back with 0x70, so the other fields keep their
 * values.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmOut : PgmProtocol
    {
        protected int DataOffset;
        protected int DataOffset2;
        protected int What;
        public PgmOut(int d, int d2, int w)
        {
            DataOffset = d;
            DataOffset2 = d2;
            What = w;
        }
        protected override object ReadObject()
        {
            List<byte> Data = new List<byte>();
            Data.Add(0x71);
            Data.Add(0x21);
            Data.Add((byte)DataOffset);
            Data.Add((byte)DataOffset2);
            Con.ExchangePacket(Data);
            switch(What)
            {
                case 1:
                    if ((Data[1] & 0x01) > 0) return true;
                    return false;
                case 2:
                    if ((Data[1] & 0x02) > 0) return true;
                    return false;
                case 3:
                    if ((Data[1] & 0x04) > 0) return true;
                    return false;
                case 4:
                    // Byte 2 is the high byte, so 0x01 and 0xF4 give 500.
                    return ((Data[2] << 8) | Data[3]);
                default:
                    break;
            }

            return null;
        }
        protected override void WriteObject(object o)
        {
            List<byte> Data = new List<byte>();
            Data.Add(0x71);
            Data.Add(0x21);
            Data.Add((byte)DataOffset);
            Data.Add((byte)DataOffset2);
            Con.ExchangePacket(Data);

            switch(What)
            {
                case 1:
                    bool b = (bool)o;
                    int b1 = Data[1];
                    b1 &= 0xfe;
                    b1 |= (b == true ? 1 : 0);
                    Data[1] = (byte)b1;
                    break;
                case 2:
                    b = (bool)o;
                    int b2 = Data[1];
                    // The mask 0xfd clears only bit 1 before the new flag is OR-ed in; 0xfb below
                    // does the same for bit 2.
                    b2 &= 0xfd;
                    b2 |= (b == true ? 0x02 : 0);
                    Data[1] = (byte)b2;
                    break;
                case 3:
                    b = (bool)o;
                    int b3 = Data[1];
                    b3 &= 0xfb;
                    b3 |= (b == true ? 0x04 : 0);
                    Data[1] = (byte)b3;
                    break;
                case 4:
                    int c = (int)o;
                    // Values above 65535 lose their upper bits, so 70000 is stored as 4464.
                    Data[2] = (byte)((c >> 8) & 0xff);
                    Data[3] = (byte)((c >> 0) & 0xff);
                    break;
                default:
                    break;
            }

            List<byte> Data2 = new List<byte>();
            Data2.Add(0x70);
            Data2.Add(0x21);
            Data2.Add((byte)DataOffset);
            Data2.Add((byte)DataOffset2);
            Data2.Add(Data[1]);
            Data2.Add(Data[2]);
            Data2.Add(Data[3]);
            Con.ExchangePacket(Data2);
        }
    }
}
