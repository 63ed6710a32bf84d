/*
 * Fetches hardware information through a raw packet exchange. It sends 0x71 0x71 DataOffset 0x00
 * and decodes reply bytes 1-4 as a big-endian int.
 */
namespace IXNEREN.Simuland4.Devices
{
    using System.Collections.Generic;

    public class PgmHardware : PgmProtocol
    {
        protected int DataOffset;

        public PgmHardware(int d)
        {
            DataOffset = d;
        }

        protected override object ReadObject()
        {
            List<byte> list = new List<byte>();
            list.Add(0x71);
            list.Add(0x71);
            list.Add((byte)DataOffset);
            list.Add(0x00);
            Con.ExchangePacket(list);

            // A one-byte reply of 20 returns a boxed int 0, even for offset 1, whose normal result
            // is a HardwareCpuType.
            if (list.Count == 1 && list[0] == 20)
                return 0;

            switch (DataOffset)
            {
                case 1:
                    return (HardwareCpuType)((list[1] << 24) + (list[2] << 16) + (list[3] << 8) + list[4]);
                case 2:
                    // Example: reply bytes 1-4 of 00 00 01 02 give 258; a first byte of 0x80 or
                    // more gives a negative int.
                    return (list[1] << 24) + (list[2] << 16) + (list[3] << 8) + list[4];
                case 3:
                    // For offset 3, a nonzero high byte yields 0.
                    if (list[1] != 0)
                        return 0;
                    return (list[1] << 24) + (list[2] << 16) + (list[3] << 8) + list[4];
            }
            return null;
        }
    }
}
