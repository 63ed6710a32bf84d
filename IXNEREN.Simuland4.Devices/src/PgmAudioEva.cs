/*
 * Reads and writes one audio setting, chosen by the offset given at construction, as a short byte
 * packet sent through Con.ExchangePacket. A read sends the byte 'E' and the offset, then decodes
 * the reply from the same list, so it depends on ExchangePacket putting the response into Data in
 * place. A write sends 'D', the offset, and the value bytes, then pads the packet with zeros to 7
 * bytes. Both methods use the same layout for each offset, so a change to one side must be made on
 * the other too.
 */
using System.Collections.Generic;

using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
        class PgmAudioEva : IXNEREN.Simuland4.Devices.PgmProtocol
        {
            /// <summary>
            /// Selects the setting and also goes on the wire as the second request byte.
            /// </summary>
            protected int DataOffset;

            public PgmAudioEva(int d)
            {
            DataOffset = d;
            }

            protected override object ReadObject() 
            {
                List<byte> Data = new List<byte>();
                Data.Add((byte)'E');
                Data.Add((byte)DataOffset);
                // After this call Data holds the reply. If the reply is shorter than a case reads
                // below, list indexing throws ArgumentOutOfRangeException.
                Con.ExchangePacket(Data);

                switch (DataOffset)
                {
                    case 0: 
                        // Any nonzero byte counts as true, not only 1.
                        if (Data[1]>0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    case 1: 
                        // Only 0 maps to Input. Every other byte, including values above 1, reads
                        // as Output.
                        if (Data[1]==0)
                        {
                            return AudioMode.Input;
                        }
                        return AudioMode.Output;
                    case 2: 
                        {
                            // Reply bytes 1 to 4 become the address in order, so bytes
                            // 192,168,0,10 give 192.168.0.10.
                            byte[] baddr = new byte[4];
                            for(int i=0; i<4;i++)
                            {
                                baddr[i] = Data[1+i];
                            }
                            return new IpAddr(baddr);
                       }
                    case 3: 
                       // Two bytes in big-endian order: 0x1F then 0x40 gives 8000.
                       return (Data[1]<<8) | Data[2];
                    case 4: 
                        switch(Data[1])
                        {
                            case 0: return AudioCodec.Vorbis16f44100;
                            case 1: return AudioCodec.Pcm16f8000;
                            case 2: return AudioCodec.Pcm16f16000;
                            default:
                                // Byte 3 and any unknown byte both map to Pcm16f24000.
                                return AudioCodec.Pcm16f24000;
                        }
                case 5: 
                case 6: 
                    // A single unsigned byte, so the range is 0 to 255.
                    return (int)Data[1];
                case 7: 
                case 8: 
                case 9: 
                case 10: 
                        // Same big-endian 16-bit decoding as offset 3, giving 0 to 65535.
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
                            // true is sent as 1 and false as 0.
                            int value = (bool)o?1:0;
                            Data.Add((byte)value);
                        }
                        break;
                    case 1: 
                        // A mode not listed adds no value byte, so the zero padding below fills
                        // that slot.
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
                            // Splits into high and low bytes: 8000 gives 0x1F and 0x40. The byte
                            // casts drop any bits above 16, so 70000 goes out as 4464.
                            int h = value >> 8;
                            int l = value & 0xff;
                            Data.Add((byte)h);
                            Data.Add((byte)l);
                        }
                       break;
                    case 4: 
                        switch((AudioCodec)o)
                        {
                            // Uses the same byte numbering as the read side, so each codec
                            // survives a write followed by a read.
                            case AudioCodec.Vorbis16f44100: Data.Add((byte)0); break;
                            case AudioCodec.Pcm16f8000: Data.Add((byte)1); break;
                            case AudioCodec.Pcm16f16000: Data.Add((byte)2); break;
                            case AudioCodec.Pcm16f24000: Data.Add((byte)3); break;
                        }
                        break;
                    case 5: 
                    case 6: 
                        {
                            int value = (int)o;
                            // The byte cast keeps only the low 8 bits, so 300 is sent as 44.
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
                // Pads with zeros up to 7 bytes. Offset 3 builds 4 bytes and gets 3 zeros, offset
                // 2 builds 6 and gets 1. A packet already 7 bytes or longer is left as it is.
                for(int i=7-Data.Count;i>0;i--)
                {
                    Data.Add((byte)0);
                }
                Con.ExchangePacket(Data);
            }
        
    }
}
