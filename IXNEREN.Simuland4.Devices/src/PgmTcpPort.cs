/*
 * Reads and writes a 16-bit number over raw packets, with command 107 for reads and 106 for
 * writes, each followed by Addr. The value travels as two big-endian bytes.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmTcpPort : PgmProtocol
    {
        protected int Addr;

        public PgmTcpPort(int addr)
        {
            Addr = addr;
        }

        protected override object ReadObject()
        {
            List<byte> byteList = new List<byte>();
            byteList.Add((byte)107);
            byteList.Add((byte)Addr);
            Con.ExchangePacket(byteList);
            return (object)(int)((uint)byteList[1] << 8 | (uint)byteList[2]);
        }

        protected override void WriteObject(object o)
        {
            int num = (int)o;
            List<byte> byteList = new List<byte>();
            byteList.Add((byte)106);
            byteList.Add((byte)Addr);
            // Bits above the low 16 are dropped, so 70000 is sent as 0x11 0x70 and reads back as
            // 4464.
            byteList.Add((byte)(num >> 8));
            byteList.Add((byte)(num & (int)byte.MaxValue));
            Con.ExchangePacket(byteList);
        }
    }
}
