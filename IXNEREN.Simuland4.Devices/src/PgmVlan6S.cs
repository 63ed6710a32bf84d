/*
 * Reads and writes one field of the VLAN entry at index Idx, which the device holds in two pages:
 * page 0 has the flags, priority, ID and the first membership bytes, and page 1 has sixteen more
 * membership bytes. Each call reads page 0 with 0x5b, the index and 0. For membership, page 1 is
 * read with 0x5b, the index and 1, and its bytes are appended at positions 17 to 32, so the two
 * pages form one list. A write that changes membership sends page 1 back with 0x5a first, and each
 * write then sends page 0 back with 0x5a.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmVlan6S : PgmProtocol
    {
        protected int What;
        protected int Idx;
        /// <summary>
        /// Holds one name per port in the membership result, and its length sets how many ports are
        /// read and written.
        /// </summary>
        protected string[] PortNames;
        /// <summary>
        /// Holds the number of ports in each group. Group ci starts at slot ci * 16, so groups take
        /// blocks of 16 slots.
        /// </summary>
        protected int[] PortCount;

        public PgmVlan6S(int w, int idx, string[] pnames, int[] pc)
        {
            What = w;
            Idx = idx;
            PortNames = pnames;
            PortCount = pc;
        }

        protected override object ReadObject()
        {
            StringBuilder sb = new StringBuilder();
            List<byte> Data = new List<byte>();
            Data.Add(0x5b);
            Data.Add((byte)(Idx&0xff));
            Data.Add(0);
            Con.ExchangePacket(Data);
            switch(What)
            {
                case 0:
                    // This flag is bit 0 of byte 1, and What 2 reads bit 1 of the same byte.
                    return ((Data[1] & 0x01) > 0);
                case 1:
                    List<byte> D2 = new List<byte>();
                    D2.Add(0x5b);
                    D2.Add((byte)(Idx & 0xff));
                    D2.Add(1);
                    Con.ExchangePacket(D2);
                    for (int i = 0; i < 16; i++)
                    {
                        // Bytes 1 to 16 of the page 1 reply become positions 17 to 32, so
                        // membership byte 9 + slot / 4 runs on into page 1 for slots 32 and above.
                        Data.Add(D2[1 + i]);
                    }

                    MultiEnums E = new MultiEnums(new Enum[PortNames.Length]);
                    List<int> PortsRemapping = new List<int>();
                    for(int ci = 0; ci < PortCount.Length; ci++)
                    {
                        for(int ii = 0; ii < PortCount[ci]; ii++)
                        {
                            // With PortCount {8, 4} the slots are 0 to 7 and 16 to 19. PortNames
                            // must not be longer than the number of slots.
                            PortsRemapping.Add(ci * 16 + ii);
                        }
                    }
                    for(int i = 0; i < E.Count; i++)
                    {
                        int portIdx = PortsRemapping[i];
                        E[i].Name = PortNames[i];
                        // Each byte holds four ports at two bits each, so slot 17 gives byte 13,
                        // bits 2 and 3.
                        int value = Data[9 + portIdx / 4];
                        int offset = (portIdx % 4) * 2;
                        value = (value >> offset) & 3;
                        E[i].Value = (Vlan6097Membership)value;
                    }
                    return E;
                case 2:
                    return ((Data[1]&0x02)>0);
                case 3:
                    return (Data[4] & 7);
                case 4:
                    // A read returns all 16 bits of bytes 2 and 3, while a write stores only the
                    // low 12.
                    return ((Data[2] << 8) | Data[3]);
                default:
                    break;
            }

            return null;
        }

        protected override void WriteObject(object o)
        {
            StringBuilder sb = new StringBuilder();
            List<byte> Data = new List<byte>();
            Data.Add(0x5b);
            Data.Add((byte)(Idx & 0xff));
            Data.Add(0);
            Con.ExchangePacket(Data);

            switch(What)
            {
                case 0:
                    bool b = (bool)o;
                    int d = Data[1];
                    d &= 0xfe;
                    d |= (b ? 1 : 0);
                    Data[1] = (byte)d;
                    break;
                case 1:
                    List<byte> D2 = new List<byte>();
                    D2.Add(0x5b);
                    D2.Add((byte)(Idx & 0xff));
                    D2.Add(1);
                    Con.ExchangePacket(D2);
                    for (int i = 0; i < 16; i++)
                    {
                        Data.Add(D2[1 + i]);
                    }
                    MultiEnums E = (MultiEnums)o;
                    
                    List<int> PortsRemapping = new List<int>();
                    for (int ci = 0; ci < PortCount.Length; ci++)
                    {
                        for (int ii = 0; ii < PortCount[ci]; ii++)
                        {
                            PortsRemapping.Add(ci * 16 + ii);
                        }
                    }

                    for(int i = 0; i < PortNames.Length; i++)
                    {
                        int portIdx = PortsRemapping[i];
                        int n = (int)(Vlan6097Membership)E[i].Value;
                        // Only the low two bits of each value are kept, and the other three ports
                        // in the byte keep their values.
                        n &= 0x03;
                        int m = Data[9 + portIdx / 4];
                        int offset = (portIdx % 4) * 2;
                        m &= ~(0x03 << offset);
                        m |= (n << offset);
                        Data[9 + portIdx / 4] = (byte)m;
                    }
                    // Page 1 is sent from positions 17 to 32. Those bytes are then removed, so the
                    // page 0 write that follows sends only page 0 bytes.
                    D2.Clear();
                    D2.Add(0x5a);
                    D2.Add((byte)(Idx & 0xff));
                    D2.Add(1);
                    for (int i = 0; i < 16; i++)
                    {
                        D2.Add(Data[17+i]);
                    }
                    Con.ExchangePacket(D2);
                    Data.RemoveRange(17,16);
                    break;
                case 2:
                    b = (bool)o;
                    d = Data[1];
                    d &= 0xfd;
                    d |= (b ? 0x02 : 0);
                    Data[1] = (byte)d;
                    break;
                case 3:
                    int n2 = (int)o;
                    n2 &= 0x07;
                    d = Data[4];
                    d &= ~(0x07);
                    d |= n2;
                    // Only bits 0 to 2 change, so 0x3D with priority 2 becomes 0x3A.
                    Data[4] = (byte)d;
                    break;
                case 4:
                    int c1 = Data[2];
                    int c0 = Data[3];
                    int cs = (int)o;
                    cs &= 0xfff;
                    Data[2] = (byte)((cs >> 8) & 0xff);
                    Data[3] = (byte)((cs) & 0xff);
                    break;
                default:
                    break;
            }
            // The first reply byte is replaced by the header 0x5a, the index and 0, followed by
            // the reply from position 1 on.
            Data.RemoveAt(0);
            Data.Insert(0, 0x5a);
            Data.Insert(1, (byte)(Idx & 0xff));
            Data.Insert(2, 0);
            Con.ExchangePacket(Data);
        }
    }
}
