/*
 * Converts one numbered voice-call setting between a typed value and a single request/response
 * exchange with the device. Both ReadObject and WriteObject build the same header from DataOffset,
 * so a field is addressed the same way in both directions. Reads send only that header, and writes
 * append the encoded value after it. After Con.ExchangePacket, the same list is decoded starting
 * at index 1. Depending on the field, the result is a bool, int, IpAddr, AudioChannel,
 * CallManager4 or string, and null when no branch matches.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Reads and writes one voice-call field with get 0x49 and set 0x48. The field number decides
    /// both the header and the value type.
    /// </summary>
    public class PgmEipiVoip : PgmProtocol
    {
        /// <summary>
        /// The field number is fixed for the life of the instance. It chooses the header encoding
        /// and the branch taken in both switches, so one instance serves exactly one field.
        /// </summary>
        protected int DataOffset;

        public PgmEipiVoip(int d)
        {
            DataOffset = d;
        }

        /// <summary>
        /// Sends the header with no payload, then decodes the response by field. The value comes
        /// back boxed, so callers must cast it to the type that field uses.
        /// </summary>
        protected override object ReadObject()
        {
            List<byte> buf = new List<byte>();

            buf.Add(0x49);
            // Fields 1281 to 1286 are sent as sub-group 5 with an index from 0 to 5. For example,
            // field 1284 becomes 5, 3. All other fields must fit in one byte.
            if (DataOffset >= 1280)
            {
                buf.Add(5);
                buf.Add((byte)(DataOffset - 1281));
            }
            else
            {
                buf.Add((byte)DataOffset);
            }

            // After the exchange the list holds the response. No branch reads byte 0, and every
            // value starts at index 1.
            Con.ExchangePacket(buf);

            switch (DataOffset)
            {
                // Any nonzero byte reads as true. For example, 0x02 gives true, and only 0x00
                // gives false.
                case 1:
                    if (buf[1] > 0)
                        return true;
                    else
                        return false;
                case 2:
                    {
                        switch (buf[1])
                        {
                            // Only 0 means left. Every other byte reads as right, so a write
                            // followed by a read round-trips only 0 and 1.
                            case 0:
                                return AudioChannel.Left;
                            default:
                                return AudioChannel.Right;
                        }
                    }
                case 3:
                    {
                        // A single byte in the range 0 to 255 is returned as an int.
                        return (int)(buf[1]);
                    }
                // Response bytes 1 to 4 become the address in the order they arrive, so the
                // device's byte order is kept.
                case 4:
                    {
                        byte[] ipbytes = new byte[4] { buf[1], buf[2], buf[3], buf[4] };
                        return new IpAddr(ipbytes);
                    }
                case 1281:
                case 1282:
                case 1283:
                case 1284:
                case 1285:
                case 1286:
                    {
                        // The value is a 16-bit big-endian number. For example, 0x13 0xC4 gives
                        // 5060.
                        int val = buf[1] << 8 | buf[2];
                        return val;
                    }
                // Fields 17 to 23 use the same 16-bit big-endian layout as fields 1281 to 1286.
                // For example, 0x00 0x64 gives 100.
                case 17:
                case 18:
                case 19:
                case 20:
                case 21:
                case 22:
                case 23:
                    {
                        int val = buf[1] << 8 | buf[2];
                        return val;
                    }
                // Fields 33 to 35 are one-byte flags, where any nonzero byte is true.
                case 33:
                case 34:
                case 35:
                    {
                        if (buf[1] > 0)
                            return true;
                        else
                            return false;
                    }
                // Field 49 is decoded the same way as fields 33 to 35, but it sits in its own
                // case.
                case 49:
                    {
                        if (buf[1] > 0)
                            return true;
                        else
                            return false;
                    }
                // Fields 50 and 52 are one byte wide, while field 51 between them is two bytes
                // wide.
                case 50:
                case 52:
                    {
                        return (int)buf[1];
                    }
                case 51:
                    {
                        int val = buf[1] << 8 | buf[2];
                        return val;
                    }
                case 65:
                case 66:
                case 67:
                    {
                        if (buf[1] > 0)
                            return true;
                        else
                            return false;
                    }
                // Fields 81 to 85 each return one byte as an int in the range 0 to 255.
                case 81:
                case 82:
                case 83:
                case 84:
                case 85:
                    {
                        return (int)buf[1];
                    }
                // Field 86 follows the same rule as field 2: 0 is left and any other byte is
                // right.
                case 86:
                    {
                        switch (buf[1])
                        {
                            case 0:
                                return AudioChannel.Left;
                            default:
                                return AudioChannel.Right;
                        }
                    }
                // Field 97 is another one-byte flag, where any nonzero byte is true.
                case 97:
                    {
                        if (buf[1] > 0)
                            return true;
                        else
                            return false;
                    }
                case 98:
                    {
                        // The bytes 0 to 3 map to managers 1 to 4. Any other byte returns null
                        // rather than a default.
                        switch (buf[1])
                        {
                            case 0:
                                return CallManager4.CallManager1;
                            case 1:
                                return CallManager4.CallManager2;
                            case 2:
                                return CallManager4.CallManager3;
                            case 3:
                                return CallManager4.CallManager4;
                            default:
                                return null;
                        }
                    }
                // Field 99 is two bytes big-endian. For example, 0x11 0x70 gives 4464.
                case 99:
                    {
                        int val = buf[1] << 8 | buf[2];
                        return val;
                    }
                case 100:
                    {
                        StringBuilder sb = new StringBuilder();
                        // The text is null-padded to 20 bytes, and reading stops at the first
                        // zero.
                        for (int i = 0; i < 20; i++)
                        {
                            // Each byte becomes the char with the same code. A byte above 0x7F
                            // therefore maps to the char from U+0080 to U+00FF with that value.
                            int code = buf[1 + i];
                            if (code == 0)
                                break;
                            sb.Append((char)code);
                        }
                        return sb.ToString();
                    }
                // An unknown field returns null even though the get request has already gone to
                // the device.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds the set packet and appends the value bytes for the field. The object must be the
        /// boxed type that the field's read returns, since the casts below throw on a mismatched
        /// type or on null.
        /// </summary>
        protected override void WriteObject(object o)
        {
            List<byte> buf = new List<byte>();

            buf.Add(0x48);
            // This must stay identical to the header in ReadObject so that get and set address the
            // same field. For example, 1281 becomes 5, 0 in both.
            if (DataOffset >= 1280)
            {
                buf.Add(5);
                buf.Add((byte)(DataOffset - 1281));
            }
            else
            {
                buf.Add((byte)DataOffset);
            }
            switch (DataOffset)
            {
                // True is sent as 1 and false as 0, which the read side turns back into the same
                // bool.
                case 1:
                    {
                        int val1 = (bool)o == true ? 1 : 0;
                        buf.Add((byte)val1);
                        break;
                    }
                case 2:
                    {
                        // An enum value other than left or right adds no byte, so the packet goes
                        // out without a value.
                        switch ((AudioChannel)o)
                        {
                            case AudioChannel.Left:
                                buf.Add(0);
                                break;
                            case AudioChannel.Right:
                                buf.Add(1);
                                break;
                        }
                        break;
                    }
                case 3:
                    {
                        int val = (int)(o);
                        // The value is truncated to its low byte. For example, 300 is sent as 44.
                        buf.Add((byte)val);
                        break;
                    }
                // Only the first four bytes of AddrBytes are sent, in array order.
                case 4:
                    {
                        IpAddr ip = (IpAddr)o;
                        byte[] bytes = ip.AddrBytes;
                        for (int i = 0; i < 4; i++)
                        {
                            byte b = bytes[i];
                            buf.Add(b);
                        }
                        break;
                    }
                case 1281:
                case 1282:
                case 1283:
                case 1284:
                case 1285:
                case 1286:
                    {
                        // The value is split big-endian and only the low 16 bits survive. For
                        // example, 5060 is sent as 0x13 0xC4.
                        int val = (int)o;
                        int vh = val >> 8;
                        int vl = val & 0xff;
                        buf.Add((byte)vh);
                        buf.Add((byte)vl);
                        break;
                    }
                // These are split high byte first, matching the read side. For example, 100 is
                // sent as 0x00 0x64, and values above 65535 lose their upper bits.
                case 17:
                case 18:
                case 19:
                case 20:
                case 21:
                case 22:
                case 23:
                    {
                        int val = (int)o;
                        int vh = val >> 8;
                        int vl = val & 0xff;
                        buf.Add((byte)vh);
                        buf.Add((byte)vl);
                        break;
                    }
                case 33:
                case 34:
                case 35:
                    {
                        int val1 = (bool)o == true ? 1 : 0;
                        buf.Add((byte)val1);
                        break;
                    }
                case 49:
                    {
                        int val1 = (bool)o == true ? 1 : 0;
                        buf.Add((byte)val1);
                        break;
                    }
                // Fields 50 and 52 keep only the low byte, while field 51 below gets two bytes,
                // which matches the widths the read side expects.
                case 50:
                case 52:
                    {
                        int val = (int)o;
                        buf.Add((byte)val);
                        break;
                    }
                case 51:
                    {
                        int val = (int)o;
                        int vh = val >> 8;
                        int vl = val & 0xff;
                        buf.Add((byte)vh);
                        buf.Add((byte)vl);
                        break;
                    }
                case 65:
                case 66:
                case 67:
                    {
                        int val1 = (bool)o == true ? 1 : 0;
                        buf.Add((byte)val1);
                        break;
                    }
                // Fields 81 to 85 send only the low byte, so 256 goes out as 0 and reads back as
                // 0.
                case 81:
                case 82:
                case 83:
                case 84:
                case 85:
                    {
                        int val1 = (int)o;
                        buf.Add((byte)val1);
                        break;
                    }
                // This uses the same encoding as field 2: left is 0 and right is 1, and any other
                // enum value appends nothing.
                case 86:
                    {
                        switch ((AudioChannel)o)
                        {
                            case AudioChannel.Left:
                                buf.Add(0);
                                break;
                            case AudioChannel.Right:
                                buf.Add(1);
                                break;
                        }
                        break;
                    }
                case 97:
                    {
                        int val1 = (bool)o == true ? 1 : 0;
                        buf.Add((byte)val1);
                        break;
                    }
                case 98:
                    {
                        // This is the inverse of the read mapping: managers 1 to 4 become bytes 0
                        // to 3.
                        switch ((CallManager4)o)
                        {
                            case CallManager4.CallManager1:
                                buf.Add(0);
                                break;
                            case CallManager4.CallManager2:
                                buf.Add(1);
                                break;
                            case CallManager4.CallManager3:
                                buf.Add(2);
                                break;
                            case CallManager4.CallManager4:
                                buf.Add(3);
                                break;
                        }
                        break;
                    }
                // Field 99 keeps the low 16 bits. For example, 70000 shifts to 0x111 for the high
                // part, which becomes byte 0x11, and the low part is 0x70, so it reads back as
                // 4464.
                case 99:
                    {
                        int val = (int)o;
                        int vh = val >> 8;
                        int vl = val & 0xff;
                        buf.Add((byte)vh);
                        buf.Add((byte)vl);
                        break;
                    }
                case 100:
                    {
                        //ASCII 20byte
                        string val20 = o as string;
                        // The string is truncated or zero-padded to exactly 20 bytes, which
                        // mirrors the read side.
                        for (int i = 0; i < 20; i++)
                        {
                            // Each char is cast to a byte, so chars above 0xFF lose their high
                            // byte. A char with code 0 also ends the text early when it is read
                            // back.
                            if (i < val20.Length)
                                buf.Add((byte)val20[i]);
                            else
                                buf.Add((byte)0);
                        }
                        break;
                    }
            }
            // An unknown field still sends the bare header.
            Con.ExchangePacket(buf);
        }
    }
}
