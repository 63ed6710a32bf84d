/*
 * Reads and writes two fields of an input/output device by offset: offset 0 is a 16-bit number and
 * offset 1 is a flag. Reads send 0x49 and the offset, then decode the reply left in the same list.
 * Writes send 0x48, the offset and the value bytes, padded with zeros to four bytes.
 */
namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Input/output device protocol
    /// </summary>
    internal class PgmOutputEva : PgmProtocol
    {
        protected int DataOffset;

        public PgmOutputEva(int d)
        {
            DataOffset = d;
        }

        protected override object ReadObject()
        {
            System.Collections.Generic.List<byte> packet = new System.Collections.Generic.List<byte>();
            packet.Add(0x49);
            packet.Add((byte)DataOffset);

            Con.ExchangePacket(packet);

            switch (DataOffset)
            {
                case 0:
                    // Big-endian: reply bytes 0x01 and 0x2C give 300.
                    int r = (packet[1] << 8) | packet[2];
                    return r;

                case 1:
                    if (packet[1] > 0)
                    {
                        return true;
                    }
                    return false;
            }

            return null;
        }

        protected override void WriteObject(object o)
        {
            System.Collections.Generic.List<byte> pkg = new System.Collections.Generic.List<byte>();

            pkg.Add(0x48);
            pkg.Add((byte)DataOffset);

            switch (DataOffset)
            {
                case 0:
                    int id = (int)o;
                    // The high and low bytes are sent in that order, so 300 goes out as 0x48 0x00
                    // 0x01 0x2C.
                    int b1 = id >> 8;
                    int b2 = id & 0xFF;
                    pkg.Add((byte)b1);
                    pkg.Add((byte)b2);
                    break;

                case 1:
                    int b = (bool)o == true ? 1 : 0;
                    pkg.Add((byte)b);
                    break;
            }

            // Offset 1 with true becomes 0x48 0x01 0x01 0x00; any other offset sends just the
            // command, the offset and two zeros.
            while (pkg.Count < 4)
            {
                pkg.Add(0);
            }

            Con.ExchangePacket(pkg);
        }
    }//PgmOutputEva
}
