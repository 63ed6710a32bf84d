/*
 * Reads and writes one audio setting, chosen by the offset given at construction, as a byte packet
 * through Con.ExchangePacket. A read sends 'E' and the offset, then decodes the reply, which
 * ReadObject expects to find in the same Data list after the call. A write sends 'D', the offset
 * and the value bytes, padded with zeros to 7 bytes. The mode at offset 1 uses the three-valued
 * AudioModeDuplex and the codec uses AudioCodecV38. The per-offset byte layout is shared by both
 * methods.
 */
using System.Collections.Generic;

using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
        class PgmAudioEvaV38 : IXNEREN.Simuland4.Devices.PgmProtocol
        {
            /// <summary>
            /// Selects the setting and doubles as the second request byte.
            /// </summary>
            protected int DataOffset;

            public PgmAudioEvaV38(int d)
            {
            DataOffset = d;
            }

            protected override object ReadObject() 
            {
                List<byte> Data = new List<byte>();
                Data.Add((byte)'E');
                Data.Add((byte)DataOffset);
                // Data now holds the reply. Indexing past its end throws
                // ArgumentOutOfRangeException.
                Con.ExchangePacket(Data);

                switch (DataOffset)
                {
                    case 0: 
                        // Any nonzero byte reads as true.
                        if (Data[1]>0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    case 1: 
                        switch(Data[1])
                        {
                            case 0:
                                return AudioModeDuplex.Input;
                            case 1:
                                return AudioModeDuplex.Output;
                            case 2:
                                return AudioModeDuplex.Duplex;
                            default:
                                // An unknown mode byte is treated as Duplex, the same as byte 2.
                                return AudioModeDuplex.Duplex;
                        }
                    case 2: 
                        {
                            byte[] baddr = new byte[4];
                            for(int i=0; i<4;i++)
                            {
                                // Reply bytes 1 to 4 form the address in order.
                                baddr[i] = Data[1+i];
                            }
                            return new IpAddr(baddr);
                       }
                    case 3: 
                       // Big-endian: 0x00 then 0x50 gives 80.
                       return (Data[1]<<8) | Data[2];
                    case 4: 
                        switch(Data[1])
                        {
                            case 0: return AudioCodecV38.Mp3f44100;
                            case 1: return AudioCodecV38.Pcma8000;
                            case 2: return AudioCodecV38.Pcma16000;
                            case 3: return AudioCodecV38.Pcma24000;
                            default:
                                // An unknown codec byte reads as Mp3f44100, the same result as
                                // byte 0.
                                return AudioCodecV38.Mp3f44100;
                        }
                    case 5: 
                    case 6: 
                    // One unsigned byte, 0 to 255.
                    return (int)Data[1];
                case 7: 
                case 8: 
                case 9: 
                case 10: 
                    // The same 16-bit big-endian decoding as offset 3.
                    return (Data[1]<<8) | Data[2];
                default: break;
                }
                return null;
            }
            protected override void WriteObject(object o) 
            {
                List<byte> Data = new List<byte>();
                Data.Add((byte)'D');
                Data.Add((byte)DataOffset);
                switch (DataOffset)
                {
                    case 0: 
                        {
                            // true becomes 1 and false becomes 0.
                            int value = (bool)o?1:0;
                            Data.Add((byte)value);
                        }
                        break;
                    case 1: 
                        // Bytes 0, 1 and 2 match the read table. Any other enum value adds no byte
                        // and leaves that slot to the zero padding, which reads back as Input.
                        switch((AudioModeDuplex)o)
                        {
                            case AudioModeDuplex.Input: Data.Add((byte)0); break;
                            case AudioModeDuplex.Output: Data.Add((byte)1); break;
                            case AudioModeDuplex.Duplex: Data.Add((byte)2); break;
                        }
                        break;
                    case 2: 
                        {
                            IpAddr a = (IpAddr)o;
                            for(int i=0; i<4;i++)
                            {
                                Data.Add(a.AddrBytes[i]);
                            }
                        }
                       break;
                    case 3: 
                        {
                            int value = (int)o;
                            // 80 is sent as 0x00, 0x50. Values above 65535 lose their upper bits.
                            int h = value >> 8;
                            int l = value & 0xff;
                            Data.Add((byte)h);
                            Data.Add((byte)l);
                        }
                       break;
                    case 4: 
                        switch((AudioCodecV38)o)
                        {
                            // Uses the same numbering as ReadObject, so each codec round-trips.
                            case AudioCodecV38.Mp3f44100: Data.Add((byte)0); break;
                            case AudioCodecV38.Pcma8000: Data.Add((byte)1); break;
                            case AudioCodecV38.Pcma16000: Data.Add((byte)2); break;
                            case AudioCodecV38.Pcma24000: Data.Add((byte)3); break;
                        }
                        break;
                    case 5: 
                    case 6: 
                        {
                            int value = (int)o;
                            // Sends only the low byte of the int.
                            Data.Add((byte)value);
                        }
                        break;
                    case 7: 
                    case 8: 
                    case 9: 
                    case 10: 
                        {
                            int value = (int)o;
                            int h = value >> 8;
                            int l = value & 0xff;
                            Data.Add((byte)h);
                            Data.Add((byte)l);
                        }
                       break;
                    default: break;
                }
                // Pads with zeros to 7 bytes. Offset 1 builds 3 bytes and gets 4 zeros. Packets of
                // 7 bytes or more get no padding.
                for(int i=7-Data.Count;i>0;i--)
                {
                    Data.Add((byte)0);
                }
                Con.ExchangePacket(Data);
            }
        
    }
}
