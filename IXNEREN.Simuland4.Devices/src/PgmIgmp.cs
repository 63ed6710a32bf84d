/*
 * Reads and writes one setting through a raw packet exchange, with command 129 for reads and 128
 * for writes, followed by DataOffset. Only offset 0 carries a value: a bool held in one byte.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    internal class PgmIgmp : PgmProtocol
    {
        protected int DataOffset;

        public PgmIgmp(int d)
        {
            DataOffset = d;
        }
        protected override object ReadObject()
        {
            List<byte> byteList = new List<byte>();
            byteList.Add((byte)129);
            byteList.Add((byte)DataOffset);
            Con.ExchangePacket(byteList);
            if (DataOffset == 0)
            {
                // Relies on ExchangePacket leaving the reply in byteList; any nonzero byte at
                // position 1 reads as true.
                if (byteList[1] > (byte)0)
                    return (object)true;
                return (object)false;
            }
            return (object)null;
        }

        protected override void WriteObject(object o)
        {
            List<byte> byteList = new List<byte>();
            byteList.Add((byte)128);
            byteList.Add((byte)DataOffset);
            // For offset 0 the packet is 128, 0, flag, 0; other offsets send 128, offset, 0.
            if (DataOffset == 0)
            {
                int num = (bool)o ? 1 : 0;
                byteList.Add((byte)num);
            }
            byteList.Add((byte)0);
            Con.ExchangePacket(byteList);
        }
    }
}
