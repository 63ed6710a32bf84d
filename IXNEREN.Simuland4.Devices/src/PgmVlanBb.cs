/*
 * Reads and writes one field of the VLAN entry at index Idx in a single exchange. A read sends
 * 0x5b and the index and takes each field from the same list: flags in bits 0 and 1 of byte 1, the
 * ID in bytes 2 and 3, the priority in bits 0 to 2 of byte 4, and two-bit port membership from
 * byte 9 on. A write reads the entry, changes the field that What selects and sends the reply
 * bytes back behind 0x5a and the index, so the other fields keep their values.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmVlanBb : PgmProtocol
    {
        protected int What;
        protected int Idx;
        protected string[] PortNames;
        /// <summary>
        /// Holds the number of ports in each group. Group ci starts at slot ci * 8, so groups take
        /// blocks of eight slots.
        /// </summary>
        protected int[] PortCount;

        public PgmVlanBb(int w, int idx, string[] pnames, int[] pc)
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
            Data.Add((byte)(Idx & 0xff));
            Con.ExchangePacket(Data);
            switch(What)
            {
                case 0:
                    return ((Data[1] & 0x01) > 0);
                case 1:
                    MultiEnums E = new MultiEnums(new Enum[PortNames.Length]);
                    List<int> PortsRemapping = new List<int>();
                    for (int ci = 0; ci < PortCount.Length; ci++)
                    {
                        for (int ii = 0; ii < PortCount[ci]; ii++)
                        {
                            // With PortCount {5, 3} the slots are 0 to 4 and 8 to 10. PortNames
                            // must not be longer than the number of slots.
                            PortsRemapping.Add(ci * 8 + ii);
                        }
                    }
                    for (int i = 0; i < E.Count; i++)
                    {
                        int portIdx = PortsRemapping[i];
                        E[i].Name = PortNames[i];
                        // Each byte holds four ports at two bits each, so slot 9 gives byte 11,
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
                    // A read returns all 16 bits of bytes 2 and 3, while a write keeps only the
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
                    MultiEnums E = (MultiEnums)o;
                    
                    List<int> PortsRemapping = new List<int>();
                    for (int ci = 0; ci < PortCount.Length; ci++)
                    {
                        for (int ii = 0; ii < PortCount[ci]; ii++)
                        {
                            PortsRemapping.Add(ci * 8 + ii);
                        }
                    }

                    for(int i = 0; i < PortNames.Length; i++)
                    {
                        int portIdx = PortsRemapping[i];
                        int n = (int)(Vlan6097Membership)E[i].Value;
                        // Only two bits per port are kept, and the other three ports in that byte
                        // are left as they were.
                        n &= 0x03;
                        int m = Data[9 + portIdx / 4];
                        int offset = (portIdx % 4) * 2;
                        m &= ~(0x03 << offset);
                        m |= (n << offset);
                        Data[9 + portIdx / 4] = (byte)m;
                    }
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
                    // Only bits 0 to 2 of byte 4 change.
                    d &= ~(0x07);
                    d |= n2;
                    Data[4] = (byte)d;
                    break;
                case 4:
                    int c1 = Data[2];
                    int c0 = Data[3];
                    int cs = (int)o;
                    // The ID is cut to 12 bits, so 0x1ABC is stored as 0x0ABC, with 0x0A in byte
                    // 2.
                    cs &= 0xfff;
                    Data[2] = (byte)((cs >> 8) & 0xff);
                    Data[3] = (byte)((cs) & 0xff);
                    break;
                default:
                    break;
            }
            // The first reply byte gives way to 0x5a and the index, so the packet is a write
            // header followed by the reply from byte 1 on.
            Data.RemoveAt(0);
            Data.Insert(0, 0x5a);
            Data.Insert(1, (byte)(Idx & 0xff));
            Con.ExchangePacket(Data);
        }
    }
}
