/*
 * Reads and writes one field of an entry over the packet connection, the field chosen by
 * DataOffset and the entry by DataOffset2. The field is a flag, a four-byte IP address, a 16-bit
 * number or a 16-character text. Reads send a three-byte request and decode the reply in place.
 * Writes send the same header under a different leading byte, followed by the encoded value and
 * padded to at least eight bytes.
 */
using System;
using System.Collections.Generic;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmTrapDst : PgmProtocol
    {
        protected int DataOffset;
        protected int DataOffset2;

        

        public PgmTrapDst(int d, int d2)
        {
            DataOffset = d;
            DataOffset2 = d2;
        }

        protected override object ReadObject()
        {
            List<Byte> message = new List<byte>();
            message.Add(0x57);
            message.Add((byte)DataOffset);
            message.Add((byte)DataOffset2);
            
            Con.ExchangePacket(message);
            switch (DataOffset)
            {
                
                case 1:
                    {
                        // Any nonzero byte 1 reads as true.
                        if(message[1]>0)
                            return true;
                        else
                            return false;
                    }

                case 2:
                    {
                        byte[] addr = new byte[4];
                        for(int i=0; i<4; i++)
                            addr[i]=message[1+i];
                        return new IpAddr(addr);
                    }
                
                case 3:
                    {
                        // Big-endian: bytes 0x03, 0xE8 give 1000.
                        return (message[1] << 8) | message[2];
                        
                    }

                case 4:
                    {
                        return GetDescription(message, 1);

                    }


                default: return null;
            }
        }

        protected override void WriteObject(object o)
        {
            List<Byte> message = new List<byte>();
            message.Add(0x56);
            message.Add((byte)DataOffset);
            message.Add((byte)DataOffset2);
            switch (DataOffset)
            {
               
                case 1:
                    {
                        bool val1 = (bool)o;
                        int value = (val1 ? 1 : 0);
                        message.Add((byte)value);
                        break;
                    }

                case 2:
                    {
                        byte[] addr = ((IpAddr)o).AddrBytes;
                        for (int i = 0; i < 4; i++)
                        {
                            byte b = addr[i];
                            message.Add(b);
                        }
                        break;
                    }

                case 3:
                {
                    int data16 = (int)o;
                    message.Add((byte)((data16 >> 8) & 0xFF));
                    message.Add((byte)(data16 & 0xFF));
                    break;
                }

                case 4:
                {
                    string val16 = (string)o;
                    // Always 16 bytes: longer text is cut, shorter text is padded with zeros, and
                    // each char keeps only its low 8 bits, so "ab" becomes 'a', 'b' and 14 zeros.
                    for (int i = 0; i < 16; i++)
                    {
                        if (i < val16.Length)
                            message.Add((byte)val16[i]);
                        else
                            message.Add((byte)0);
                    }
                    break;
                }

                default:
                    // Unknown offsets return before anything is sent.
                    return;
            }

            // Short packets, such as the 4-byte flag write or the 5-byte number write, get zero
            // bytes up to 8; the 19-byte text write needs none.
            while(message.Count<8)
                message.Add(0x00);
            Con.ExchangePacket(message);
        }
    }
}
