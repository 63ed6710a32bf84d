/*
 * Reads and writes one audio setting, chosen by the constructor's offset, as a byte packet through
 * Con.ExchangePacket. A read sends 0x95 and the offset, then decodes the reply, which it expects
 * ExchangePacket to leave in the same Data list. A write sends 0x94, the offset and the encoded
 * value, zero-padded to 6 bytes. Offsets are grouped by width: 1 to 5 take one byte, 16 and 17
 * two, 32 and 48 an address, and 64 four bytes. Unknown offsets read as null, and unknown offsets
 * are not sent on write.
 */
using System.Collections.Generic;

using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
        class PgmAudioVoipV04 : IXNEREN.Simuland4.Devices.PgmProtocol
        {
            /// <summary>
            /// Selects the setting and is sent as the second packet byte.
            /// </summary>
            protected int DataOffset;

            public PgmAudioVoipV04(int d)
            {
                DataOffset = d;
            }

            protected override object ReadObject() 
            {
                List<byte> Data = new List<byte>();
                Data.Add((byte)0x95);
                Data.Add((byte)DataOffset);
                // From here Data is the reply. A reply shorter than a case indexes throws
                // ArgumentOutOfRangeException.
                Con.ExchangePacket(Data);

                switch (DataOffset)
                {
                    case 1: 
                        // A byte outside 1 to 3 leaves the inner switch, breaks out, and ends up
                        // returning null.
                        switch (Data[1])
                        {
                            case 1: return AudioModeV04.Player;
                            case 2: return AudioModeV04.Recorder;
                            case 3: return AudioModeV04.Both;
                        }
                        break;
                    case 2: 
                    switch (Data[1])
                    {
                            // Any byte other than 1 or 2 gives null.
                            case 1: return AudioCodecV04.Alaw;
                            case 2: return AudioCodecV04.Ulaw;
                        }
                        break;
                    case 3: 
                        switch (Data[1])
                        {
                            // Only byte 1 is recognised. Everything else reads as null.
                            case 1: return AudioFormatV04.Sam8Res8;
                        }
                        break;
                    case 4:
                    case 5:
                        {
                            // One unsigned byte, 0 to 255.
                            return (int)Data[1];
                        }
                    case 16: 
                    case 17: 
                        {
                           // Big-endian 16 bits: 0x01, 0xF4 gives 500.
                           return (Data[1]<<8) | Data[2];
                        }
                    case 32: 
                    case 48: 
                        {
                            // Offsets 32 and 48 share the same four-byte address decoding.
                            byte[] baddr = new byte[4];
                            for(int i=0; i<4;i++)
                            {
                                baddr[i] = Data[1+i];
                            }
                            return new IpAddr(baddr);
                        }
                    case 64: 
                        {
                           // Big-endian 32 bits: 00 01 86 A0 gives 100000. A first byte of 0x80 or
                           // more sets the sign bit, so the result is negative.
                           return (Data[1]<<24) | (Data[2]<<16) | (Data[3]<<8) | Data[4];
                        }
                    default:
                        break;
                }
                return null;
            }
            protected override void WriteObject(object o) 
            {
                List<byte> Data = new List<byte>();
                // '\x94' cast to byte gives 0x94.
                Data.Add((byte)'\x94');
                Data.Add((byte)DataOffset);
                switch (DataOffset)
                {
                    case 1: 
                        // Bytes 1 to 3 match the read table. An unlisted mode adds no byte and is
                        // padded with 0, which reads back as null.
                        switch((AudioModeV04)o)
                        {
                            case AudioModeV04.Player: Data.Add((byte)1); break;
                            case AudioModeV04.Recorder: Data.Add((byte)2); break;
                            case AudioModeV04.Both: Data.Add((byte)3); break;
                        }
                        break;
                    case 2: 
                        switch((AudioCodecV04)o)
                        {
                            case AudioCodecV04.Alaw: Data.Add((byte)1); break;
                            case AudioCodecV04.Ulaw: Data.Add((byte)2); break;
                        }
                        break;
                    case 3: 
                        switch((AudioFormatV04)o)
                        {
                            case AudioFormatV04.Sam8Res8:
                                Data.Add((byte)1);
                                break;
                        }
                       break;
                    case 4: 
                    case 5:
                        {
                            int value = (int)o;
                            // Only the low 8 bits of the int are sent.
                            Data.Add((byte)value);
                        }
                        break;
                    case 16: 
                    case 17:
                        {
                            int value = (int)o;
                            // 500 goes out as 0x01, 0xF4. Bits above 16 are dropped.
                            int h = value >> 8;
                            int l = value & 0xff;
                            Data.Add((byte)h);
                            Data.Add((byte)l);
                        }
                        break;
                    case 48: 
                    case 32: 
                        {
                            IpAddr a = (IpAddr)o;
                            for(int i=0; i<4;i++)
                            {
                                Data.Add(a.AddrBytes[i]);
                            }
                        }
                        break;
                    case 64: 
                        {
                            int value = (int)o;
                            // Splits the int high byte first. Masking keeps negative values
                            // intact, so -1 goes out as four 0xFF bytes and reads back as -1.
                            int hh = (value >> 24) & 0xff;
                            int hl = (value >> 16) & 0xff;
                            int lh = (value >> 8) & 0xff;
                            int ll = value & 0xff;
                            Data.Add((byte)hh);
                            Data.Add((byte)hl);
                            Data.Add((byte)lh);
                            Data.Add((byte)ll);
                        }
                       break;
                    // Unlike the listed cases, an unknown offset returns without calling
                    // ExchangePacket, so nothing is sent.
                    default: return;
                }
                // Pads with zeros to 6 bytes. Offset 1 builds 3 bytes and gets 3 zeros, while
                // offset 64 already has 6 and gets none.
                for(int i=6-Data.Count;i>0;i--)
                {
                    Data.Add((byte)0);
                }
                Con.ExchangePacket(Data);
            }
        }
}
