/*
 * Reads and writes one field of a VLAN entry stored as three 16-bit words at a 16-bit address.
 * Each call first reads the six bytes with 0x47 and the address, then rebuilds the words from the
 * same list. A write changes one field and sends all six bytes back with 0x46. What selects the
 * field: 0 is bit 12 of word 0, 4 is the 12-bit ID in word 0, 1 is the per-port membership in
 * words 1 and 2, 2 is bit 15 of word 2, and 3 is the priority in bits 12 to 14 of word 2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmVlan6393 : PgmProtocol
    {
        protected int Addr;
        protected int What;
        /// <summary>
        /// Holds the port slot numbers in the words, one for each entry of the membership list.
        /// </summary>
        protected int[] Remap;

        public PgmVlan6393(int addr, int w)
        {
            Addr = addr;
            What = w;
        }

        public PgmVlan6393(int addr,int w,int[] remap) : this(addr, w)
        {
            // Entries of 99 are dropped, so {0, 99, 2} becomes {0, 2} and the list indexes stay
            // dense.
            List<int> L = new List<int>();
            for(int i = 0; i < remap.Length; i++)
            {
                if(remap[i]!=99)
                {
                    L.Add(remap[i]);
                }
            }

            Remap = L.ToArray();
        }

        protected override object ReadObject()
        {
            StringBuilder sb = new StringBuilder();
            List<byte> Data = new List<byte>();
            Data.Add(0x47);
            // The address goes high byte first, so 0x0123 is sent as 0x01 then 0x23.
            Data.Add((byte)(Addr >> 8));
            Data.Add((byte)(Addr & 0xff));
            Con.ExchangePacket(Data);
            int[] Values = new int[3];
            for(int i = 0; i < Values.Length; i++)
            {
                // Reply bytes 1 and 2 form word 0, bytes 3 and 4 form word 1, and bytes 5 and 6
                // form word 2.
                Values[i] = (Data[1 + i * 2]<<8) | (Data[2 + i * 2]);
            }
            switch(What)
            {
                case 0:
                    return ((Values[0] & 0x1000) > 0);
                case 1:
                    Vlan6097Membership[] VM = new Vlan6097Membership[Remap.Length];
                    Enum[] Vs = new Enum[Remap.Length];

                    for(int i = 0; i < Vs.Length; i++)
                    {
                        // Each word holds eight ports at two bits each, so slot 10 lands in word 2
                        // at bits 4 and 5. Only slots 0 to 15 fit. This case needs the constructor
                        // that sets Remap.
                        int n = Remap[i];
                        int m = n / 8;
                        int k = (n % 8) * 2;
                        int a = (Values[1 + m] >> k) & 3;
                        Vs[i] = (Vlan6097Membership)a;
                    }
                    return (new MultiEnums(Vs));
                case 2:
                    return ((Values[2] & 0x8000) > 0);
                case 3:
                    return ((Values[2] >> 12) & 0x07);
                case 4:
                    return (Values[0] & 0x0fff);
                default:
                    break;
            }
            return null;
        }

        protected override void WriteObject(object o)
        {
            StringBuilder sb = new StringBuilder();
            List<byte> Data = new List<byte>();
            Data.Add(0x47);
            Data.Add((byte)(Addr >> 8));
            Data.Add((byte)(Addr & 0xff));
            Con.ExchangePacket(Data);
            int[] Values = new int[3];
            for (int i = 0; i < Values.Length; i++)
            {
                Values[i] = (Data[1 + i * 2] << 8) | (Data[2 + i * 2]);
            }
            switch (What)
            {
                case 0:
                    bool b = (bool)o;
                    Values[0] &= ~(1 << 12);
                    Values[0] |= (b ? 1 << 12 : 0);
                    break;
                case 1:
                    MultiEnums M = (MultiEnums)o;
                    for(int i = 0; i < Remap.Length; i++)
                    {
                        // Entry i of the list goes to slot Remap[i]. The value is not masked, so
                        // it must fit in two bits.
                        int n = (int)(Vlan6097Membership)M[i].Value;
                        int m = Remap[i];
                        int l = m / 8;
                        int k = (m % 8) * 2;
                        Values[1 + l] &= ~(0x03 << k);
                        Values[1 + l] |= n << k;
                    }
                    break;
                case 2:
                    b = (bool)o;
                    // This flag is written to both bit 15 and bit 11, while a read looks only at
                    // bit 15.
                    Values[2] &= ~0x8000;
                    Values[2] |= (b ? 1 << 15 : 0);
                    Values[2] &= ~0x0800;
                    Values[2] |= (b ? 1 << 11 : 0);
                    break;
                case 3:
                    // Priority is written to bits 12 to 14 and again to bits 8 to 10, while a read
                    // uses bits 12 to 14; priority 5 sets 0x5500.
                    Values[2] &= ~0x7000;
                    Values[2] &= ~0x0700;
                    int pri = (int)o;
                    pri &= 0x07;
                    Values[2] |= (pri << 12);
                    Values[2] |= (pri << 8);
                    break;
                case 4:
                    // The ID is cut to 12 bits, so 0x1ABC is stored as 0xABC, and bits 12 to 15 of
                    // word 0 keep their values.
                    Values[0] &= ~0xfff;
                    int vid = (int)o;
                    vid &= 0xfff;
                    Values[0] |= (vid);
                    break;
                default:
                    break;
            }

            Data.Clear();
            Data.Add(0x46);
            Data.Add((byte)(Addr >> 8));
            Data.Add((byte)(Addr & 0xff));
            for(int i = 0; i < Values.Length; i++)
            {
                Data.Add((byte)(Values[i] >> 8));
                Data.Add((byte)(Values[i] & 0xff));
            }

            Con.ExchangePacket(Data);
        }

    }
}
