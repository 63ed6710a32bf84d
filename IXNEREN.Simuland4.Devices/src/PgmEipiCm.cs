/*
 * Reads and writes one field of a numbered record, selected by Cm, using a three-byte header of
 * command, Cm and DataOffset. DataOffset picks both the field and its encoding: a 16-bit number, a
 * zero-padded ASCII text of 20 or 10 bytes, an IPv4 address, or a flag byte. ReadObject sends 0x4B
 * and decodes the reply from the same list after the exchange. WriteObject sends 0x4A with the
 * encoded value appended.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmEipiCm : PgmProtocol
    {
        /// <summary>
        /// Selects the field. It must be one of the case values below for a typed result, or a read
        /// returns null.
        /// </summary>
        protected int DataOffset;
        /// <summary>
        /// Record selector. It is sent as a single byte, so only its low 8 bits reach the device.
        /// </summary>
        protected int Cm;

        public PgmEipiCm(int c, int d)
        {
            Cm = c;
            DataOffset = d;
        }

        //Responce Dataを読んでオブジェクト化する
        protected override object ReadObject()
        {
            List<byte> buf = new List<byte>();

            buf.Add(0x4B);
            buf.Add((byte)Cm);
            buf.Add((byte)DataOffset);

            Con.ExchangePacket(buf);

            switch (DataOffset)
            {
                case 1:  //UINT
                    // Big-endian: reply bytes 0x01 and 0x2C give 300.
                    int val1 = buf[1] << 8 | buf[2];
                    return val1;
                case 2:
                case 17:
                case 18:
                case 19:
                case 33:
                case 49:
                case 65:
                    //ASCII 20byte
                    StringBuilder sb = new StringBuilder();
                    // Reads up to 20 bytes starting at reply byte 1 and stops at the first zero
                    // byte. Each byte becomes one char, so a full 20-byte field has no terminator.
                    for (int i = 0; i < 20; i++)
                    {
                        int code = buf[1 + i];
                        // A zero in the first position yields an empty string.
                        if (code == 0)
                            break;
                        sb.Append((char)code);
                    }
                    return sb.ToString();
                case 34:
                case 50:
                case 66:
                    //ASCII 10byte
                    StringBuilder sb2 = new StringBuilder();
                    for (int i = 0; i < 10; i++)
                    {
                        int code = buf[1 + i];
                        if (code == 0)
                            break;
                        sb2.Append((char)code);
                    }
                    return sb2.ToString();
                case 35:
                case 51:
                case 67:
                    //IP
                    byte[] ipbytes = new byte[4] { buf[1], buf[2], buf[3], buf[4] };
                    // The four reply bytes become the address in the order received.
                    return new IpAddr(ipbytes);
                case 52:
                case 68:
                    // Any nonzero byte reads as true.
                    if (buf[1] > 0)
                        return true;
                    else
                        return false;
                // An unknown DataOffset still performs the exchange before returning null.
                default:
                    return null;
            }
        }

        //Requestオブジェクトを作って送る
        protected override void WriteObject(object o)
        {
            List<byte> buf = new List<byte>();

            buf.Add(0x4A);
            buf.Add((byte)Cm);
            buf.Add((byte)DataOffset);

            // The object type must match the field: int, string, IpAddr or bool, or the casts
            // below fail.
            switch (DataOffset)
            {
                case 1:  //UINT
                    // Only the low 16 bits are sent, high byte first. For example, 300 sends 0x01
                    // then 0x2C.
                    int tmp = (int)o;
                    int val1h = tmp >> 8;
                    int val1l = tmp & 0xff;
                    buf.Add((byte)val1h);
                    buf.Add((byte)val1l);
                    break;
                case 2:
                case 17:
                case 18:
                case 19:
                case 33:
                case 49:
                case 65:
                    //ASCII 20byte
                    string val20 = o as string;
                    // Text is cut to 20 characters or padded with zeros up to 20. Each char keeps
                    // only its low 8 bits.
                    for (int i = 0; i < 20; i++)
                    {
                        // A null value would fail here, because "as string" gives null for a
                        // non-string object.
                        if (i < val20.Length)
                            buf.Add((byte)val20[i]);
                        else
                            buf.Add((byte)0);
                    }
                    break;
                case 34:
                case 50:
                case 66:
                    //ASCII 10byte
                    string val10 = o as string;
                    for (int i = 0; i < 10; i++)
                    {
                        if (i < val10.Length)
                            buf.Add((byte)val10[i]);
                        else
                            buf.Add((byte)0);
                    }
                    break;
                case 35:
                case 51:
                case 67:
                    //IP
                    IpAddr ip = (IpAddr)o;
                    // AddrBytes must hold at least four bytes, and they are sent in order.
                    byte[] bytes = ip.AddrBytes;
                    for (int i = 0; i < 4; i++)
                    {
                        byte b = bytes[i];
                        buf.Add(b);
                    }
                    break;
                case 52:
                case 68:
                    // true is sent as 1, and false as 0.
                    int val52 = (bool)o == true ? 1 : 0;
                    buf.Add((byte)val52);
                    break;
            }
            // For a DataOffset not listed above, only the three header bytes are sent.
            Con.ExchangePacket(buf);
        }
    }
}
