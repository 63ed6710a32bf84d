/*
 * Reads and writes the configuration of one output pin on an expander, using Addr+1 to read and
 * Addr to write, so the default 0x72 reads with 0x73. Offset 0 selects bit B of reply byte 1 as a
 * bool. Any other offset selects a 16-bit big-endian value from bytes 2 and 3. A write reads all
 * three bytes, changes only the selected field and sends all three back.
 */
using System.Collections.Generic;
using System.Text;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmOutputConfig : PgmProtocol
    {
        protected int DataOffset;
        protected int Exp;
        protected int Pin;
        protected int B;
        protected int Addr;

        public PgmOutputConfig(int ofst, int exp, int pin, int b) : this(ofst, exp, pin, b, 0x72)
        {
        }

        public PgmOutputConfig(int ofst, int exp, int pin, int b, int addr)
        {
            DataOffset = ofst;
            Exp = exp;
            Pin = pin;
            B = b;
            Addr = addr;
        }

        protected override object ReadObject()
        {
            StringBuilder sb = new StringBuilder();
            List<byte> Data = new List<byte>();
            Data.Add((byte)(Addr+1));
            Data.Add((byte)Exp);
            Data.Add((byte)Pin);
            Con.ExchangePacket(Data);

            if(DataOffset==0)
            {
                // With B 3 the mask is 0x08; B must be 0 to 7 to fall inside the byte.
                return ((Data[1] & (1 << B))>0);
            }
            return ((Data[2] << 8) | Data[3]);
        }
        protected override void WriteObject(object o)
        {
            List<byte> Data = new List<byte>();
            Data.Add((byte)(Addr+1));
            Data.Add((byte)Exp);
            Data.Add((byte)Pin);
            Con.ExchangePacket(Data);
            
            if(DataOffset==0)
            {
                int a;
                a = Data[1];
                // Bit B is cleared first, so false leaves it cleared and true sets it; for example
                // 0x0F with B 2 and false becomes 0x0B.
                a &= ~(1 << B);
                if((bool)o)a |= (1 << B);
                Data[1] = (byte)a;
            }
            else
            {
                int a = (int)o;
                Data[2] = (byte)((a >> 8) & 0xff);
                Data[3] = (byte)((a >> 0) & 0xff);
            }

            List<byte> Data2 = new List<byte>();
            Data2.Add((byte)(Addr));
            Data2.Add((byte)Exp);
            Data2.Add((byte)Pin);
            for (int i = 0; i < 3; i++)
            {
                Data2.Add(Data[1 + i]);
            }
            Con.ExchangePacket(Data2);
        }
    }
}
