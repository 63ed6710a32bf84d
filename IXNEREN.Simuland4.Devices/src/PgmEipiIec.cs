/*
 * Gets and sets one numbered field with the get (0x47) and set (0x46) commands, decoding a flag, a
 * 16-bit number or an IPv4 address by DataOffset. Offsets from 80 up use a two-byte address: 5
 * followed by DataOffset minus 81.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmEipiIec : PgmProtocol
    {
        protected int DataOffset;

        public PgmEipiIec(int d)
        {
            DataOffset = d;
        }

        protected override object ReadObject()
        {
            List<byte> buf = new List<byte>();

            buf.Add(0x47);
            // Offsets 81 to 86 are sent as 5 then 0 to 5. For example, 83 is sent as 5, 2.
            if(DataOffset >= 80)
            {
                buf.Add(5);
                buf.Add((byte)(DataOffset - 81));
            }
            else
            {
                buf.Add((byte)DataOffset);
            }

            Con.ExchangePacket(buf);

            // The reply is read from the same list after the exchange. An offset without a case
            // returns null.
            switch (DataOffset)
            {
                case 1:
                    // Any nonzero byte reads as true.
                    if (buf[1] > 0)
                        return true;
                    else
                        return false;
                case 2:
                case 3:
                case 4:
                    // Big-endian: bytes 0x00 and 0x64 give 100.
                    int val = (buf[1] << 8 | buf[2]);
                    return val;
                case 81:
                case 82:
                case 83:
                case 84:
                case 85:
                case 86:
                    // Reply bytes 1 to 4 form the address in order.
                    byte[] ipbytes = new byte[4] { buf[1], buf[2], buf[3], buf[4] };
                    return new IpAddr(ipbytes);
                default:
                    return null;
            }
        }

        protected override void WriteObject(object o)
        {
            List<byte> buf = new List<byte>();

            buf.Add(0x46);
            // Uses the same addressing as the read, so a value written at an offset is read back
            // at that offset.
            if (DataOffset >= 80)
            {
                buf.Add(5);
                buf.Add((byte)(DataOffset - 81));
            }
            else
            {
                buf.Add((byte)DataOffset);
            }

            switch (DataOffset)
            {
                case 1:
                    // The object must be a bool. It is sent as 1 or 0.
                    int val1 = (bool)o == true ? 1 : 0;
                    buf.Add((byte)val1);
                    break;
                case 2:
                case 3:
                case 4:
                    {
                        // Only the low 16 bits are sent, high byte first.
                        int val = (int)o;
                        int vh = val >> 8;
                        int vl = val & 0xff;
                        buf.Add((byte)vh);
                        buf.Add((byte)vl);
                        break;
                    }
                case 81:
                case 82:
                case 83:
                case 84:
                case 85:
                case 86:
                    //IP
                    IpAddr ip = (IpAddr)o;
                    byte[] bytes = ip.AddrBytes;
                    for (int i = 0; i < 4; i++)
                    {
                        byte b = bytes[i];
                        buf.Add(b);
                    }
                    break;
            }
            // For an unlisted offset, only the address bytes are sent.
            Con.ExchangePacket(buf);
        }
    }
}
