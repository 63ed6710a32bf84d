/*
 * Reads and writes one audio setting, chosen by the constructor's offset, as a byte packet
 * exchanged through Con.ExchangePacket. A read sends 'E' and the offset, then decodes the reply
 * left in the same list, so it relies on ExchangePacket filling Data with the response. A write
 * sends 'D', the offset and the encoded value, zero-padded to 7 bytes. The codec at offset 4 uses
 * AudioCodecV37, and each offset's byte layout must stay the same in both methods.
 */
using System.Collections.Generic;

using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
        class PgmAudioEvaV37 : IXNEREN.Simuland4.Devices.PgmProtocol
        {
            /// <summary>
            /// Picks the setting and is also sent as the second request byte.
            /// </summary>
            protected int DataOffset;

            public PgmAudioEvaV37(int d)
            {
            DataOffset = d;
            }

            protected override object ReadObject() 
            {
                List<byte> Data = new List<byte>();
                Data.Add((byte)'E');
                Data.Add((byte)DataOffset);
                // From here on, Data is the reply. A reply too short for a case's indexing throws
                // ArgumentOutOfRangeException.
                Con.ExchangePacket(Data);

                switch (DataOffset)
                {
                    case 0: 
                        // Any nonzero byte is true.
                        if (Data[1]>0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    case 1: 
                        // Only 0 is Input. Every other byte falls to Output.
                        switch(Data[1])
                        {
                            case 0:
                                return AudioMode.Input;
                            default:
                                return AudioMode.Output;
                        }
                    case 2: 
                        {
                            byte[] baddr = new byte[4];
                            for(int i=0; i<4;i++)
                            {
                                // Copies reply bytes 1 to 4 in order into the address.
                                baddr[i] = Data[1+i];
                            }
                            return new IpAddr(baddr);
                       }
                    case 3: 
                       // Big-endian 16-bit value: bytes 0x03 and 0xE8 give 1000.
                       return (Data[1]<<8) | Data[2];
                    case 4: 
                        switch(Data[1])
                        {
                            case 0: return AudioCodecV37.Mp3f44100;
                            case 1: return AudioCodecV37.Pcma8000;
                            case 2: return AudioCodecV37.Pcma16000;
                            case 3: return AudioCodecV37.Pcma24000;
                            default:
                                // An unknown codec byte falls back to Mp3f44100, the same value as
                                // byte 0, so a read cannot tell the two apart.
                                return AudioCodecV37.Mp3f44100;
                        }
                    case 5: 
                    case 6: 
                    // One unsigned byte, from 0 to 255.
                    return (int)Data[1];
                case 7: 
                case 8: 
                case 9: 
                case 10: 
                    // Same two-byte big-endian form as offset 3.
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
                            // Sends 1 for true and 0 for false.
                            int value = (bool)o?1:0;
                            Data.Add((byte)value);
                        }
                        break;
                    case 1: 
                        // A value outside Input and Output adds no byte, and the padding then
                        // sends 0 in its place, which reads back as Input.
                        switch((AudioMode)o)
                        {
                            case AudioMode.Input: Data.Add((byte)0); break;
                            case AudioMode.Output: Data.Add((byte)1); break;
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
                            // High byte first: 1000 becomes 0x03, 0xE8. Bits above 16 are lost in
                            // the byte casts.
                            int h = value >> 8;
                            int l = value & 0xff;
                            Data.Add((byte)h);
                            Data.Add((byte)l);
                        }
                       break;
                    case 4: 
                        switch((AudioCodecV37)o)
                        {
                            // Byte numbers 0 to 3 mirror the read table, so writing a codec and
                            // reading it back returns the same member.
                            case AudioCodecV37.Mp3f44100: Data.Add((byte)0); break;
                            case AudioCodecV37.Pcma8000: Data.Add((byte)1); break;
                            case AudioCodecV37.Pcma16000: Data.Add((byte)2); break;
                            case AudioCodecV37.Pcma24000: Data.Add((byte)3); break;
                        }
                        break;
                    case 5: 
                    case 6: 
                        {
                            int value = (int)o;
                            // Only the low 8 bits are sent. For example, 256 goes out as 0.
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
                // Zero-pads to 7 bytes in total: offset 0 builds 3 bytes and gets 4 zeros. Longer
                // packets are not trimmed.
                for(int i=7-Data.Count;i>0;i--)
                {
                    Data.Add((byte)0);
                }
                Con.ExchangePacket(Data);
            }
        
    }
}
