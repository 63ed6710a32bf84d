/*
 * Reads and writes the configuration of one input pin on an expander, in a packet made of a
 * command byte, the expander number and the pin number. The read command is Addr+1 and the write
 * command is Addr, so the default 0x70 reads with 0x71. A write reads the current bytes first,
 * then sends bytes 1 and 2 back with one of them changed.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmInputConfig : PgmProtocol
    {
        protected int DataOffset;
        protected int Exp;
        protected int Pin;
        protected int Addr;

        public PgmInputConfig(int ofst, int exp, int pin) : this(ofst, exp, pin, 0x70)
        {
        }

        public PgmInputConfig(int ofst, int exp, int pin, int addr)
        {
            DataOffset = ofst;
            Exp = exp;
            Pin = pin;
            Addr = addr;
        }

        protected override object ReadObject()
        {
            List<byte> Data = new List<byte>();
            Data.Add((byte)(Addr+1));
            Data.Add((byte)Exp);
            Data.Add((byte)Pin);
            Con.ExchangePacket(Data);

            if (DataOffset == 0)
            {
                // Offset 0 is a flag in bit 0 of byte 1; any other offset returns the whole byte
                // at 1 + DataOffset.
                return ((Data[1 + DataOffset]&0x01)>0);
            }
            else return (int)(Data[1 + DataOffset]);
        }
        protected override void WriteObject(object o)
        {
            List<byte> Data = new List<byte>();
            Data.Add((byte)(Addr+1));
            Data.Add((byte)Exp);
            Data.Add((byte)Pin);

            Con.ExchangePacket(Data);

            int t;
            if (DataOffset == 0)
            {
                t = (((bool)o) == true) ? 1 : 0;
            }
            else t = (int)o;
            // For offset 0 the whole byte becomes 0 or 1, so its other bits are cleared. Only
            // bytes 1 and 2 are sent back, so offsets 0 and 1 are the only ones a write reaches.
            Data[1 + DataOffset] = (byte)(t);

            List<byte> Data2 = new List<byte>();
            Data2.Add((byte)Addr);
            Data2.Add((byte)Exp);
            Data2.Add((byte)Pin);
            for (int i = 0; i < 2; i++)
            {
                Data2.Add(Data[1 + i]);
            }
            Con.ExchangePacket(Data2);
        }
    }
}
