/*
 * Reads and writes fields of table entries at Addr, one field per instance chosen by What. PgmVlan
 * and PgmVlan107 each fetch the whole entry and decode it into words. On a write they change only
 * the chosen field and send the full entry back, so the fields not chosen keep their read values.
 * Per-port membership uses Remap, which only the three-argument constructors fill, to map each
 * output position to a bit slot. PgmVlan107Empty never talks to the device.
 */
using IXNEREN;
using System;
using System.Collections.Generic;
using System.Text;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Objekt na smerovace.
    /// </summary>
    public class PgmVlan : PgmProtocol
    {
        protected int Addr;
        protected int What;
        protected int[] Remap;

        public PgmVlan(int addr, int w)
        {
            Addr = addr;
            What = w;
        }
        /// <summary>
        /// Drops remap entries equal to 99; the rest keep their order, and position i of Remap
        /// becomes position i of the MultiEnums.
        /// </summary>
        public PgmVlan(int addr, int w, int[] remap) :
            this(addr, w)
        {
            List<int> l = new List<int>();
            for (int i = 0; i < remap.Length; i++)
            {
                if (remap[i] != 99)
                    l.Add(remap[i]);
            }

            Remap = l.ToArray();
        }

        protected override object ReadObject()
        {
            StringBuilder sb = new StringBuilder();
            List<byte> opacket = new List<byte>();
            opacket.Add((byte)0x47);
            // Addr is sent as two bytes, high byte first.
            opacket.Add((byte)(Addr >> 8));
            opacket.Add((byte)(Addr & 0xFF));
            Con.ExchangePacket(opacket);
            int[] data = new int[4];
            for (int i = 0; i < 4; i++)
            {
                // Reply bytes 1 to 8 form four 16-bit big-endian words.
                data[i] = opacket[1 + i * 2] << 8 | opacket[2 + i * 2];
            }
            switch (What)
            {
                case 0: //active
                    // Bit 12 of data[0].
                    bool rc = (data[0] & 0x1000) > 0;
                    return rc;

                case 1: //stav vsech portu
                    Vlan6097Membership[] rcs = new Vlan6097Membership[Remap.Length];
                    Enum[] res = new Enum[Remap.Length];
                    for (int i = 0; i < res.Length; i++)
                    {
                        // Each port has a 2-bit field, and each word from data[1] on holds four of
                        // them, spaced four bits apart; Remap value 6 reads data[2], bits 8 and 9.
                        int idx1 = Remap[i];
                        int idx2 = idx1 / 4;
                        int idx3 = (idx1 % 4) * 4;
                        int r = (data[1 + idx2] >> idx3) & 0x03;
                        res[i] = (Vlan6097Membership)r;
                    }
                    return new MultiEnums(res);

                case 2: //CPU access
                    // Bit 15 of data[3].
                    bool rc2 = (data[3] & 0x8000) > 0;
                    return rc2;

                case 3: //priorita VLAN
                    // Bits 12 to 14 of data[3], giving 0 to 7.
                    int prio3 = (data[3] >> 12) &0x7;
                    return (prio3);

                case 4: //fid databaze
                    // Low 12 bits of data[0], giving 0 to 4095.
                    int fid = data[0] & 0xFFF;
                    return (fid);
            }

            return null;
        }

        /// <summary>
        /// Read-modify-write: the entry is read with request 0x47 and, after one field changes,
        /// sent back with 0x46 and the same address.
        /// </summary>
        protected override void WriteObject(object o)
        {
            StringBuilder sb = new StringBuilder();
            List<byte> opacket = new List<byte>();
            opacket.Add((byte)0x47);
            opacket.Add((byte)(Addr >> 8));
            opacket.Add((byte)(Addr & 0xFF));
            Con.ExchangePacket(opacket);
            int[] data = new int[4];
            for (int i = 0; i < 4; i++)
            {
                data[i] = opacket[1 + i * 2] << 8 | opacket[2 + i * 2];
            }

            switch (What)
            {
                case 0: //activ
                    bool ac = (bool)o;
                    data[0] &= ~0x1000;
                    data[0] |= ac ? 0x1000 : 0;
                    break;
                case 1: //stav vsech portu
                    MultiEnums rcs = (MultiEnums)o;
                    // o must hold at least Remap.Length entries whose values cast to
                    // Vlan6097Membership; each 2-bit field is cleared before the new value is set.
                    for (int i = 0; i < Remap.Length; i++)
                    {
                        int c = (int)(Vlan6097Membership)rcs[i].Value;
                        int idx1 = Remap[i];
                        int idx2 = idx1 / 4;
                        int idx3 = (idx1 % 4) * 4;
                        data[1 + idx2] &= ~(0x3 << idx3);
                        data[1 + idx2] |= c << idx3;
                    }
                    break;
                case 2: //CPU
                    bool pa = (bool)o;
                    data[3] &= ~0x8000;
                    data[3] |= pa ? 0x8000 : 0;
                    break;
                case 3: //priorita VLAN
                    data[3] &= ~0x7000;
                    int pr2 = (int)o;
                    // The priority is masked to 3 bits before shifting, so 9 is stored as 1.
                    pr2 &= 0x7;
                    data[3] |= pr2 << 12;
                    break;
                case 4: //fid databaze
                    data[0] &= ~0xFFF;
                    int pr = (int)o;
                    // Masked to 12 bits, so 0x1005 is stored as 0x005.
                    pr &= 0xFFF;
                    data[0] |= pr;
                    break;
            }
            opacket.Clear();
            opacket.Add((byte)0x46);
            opacket.Add((byte)(Addr >> 8));
            opacket.Add((byte)(Addr & 0xFF));
            for (int i = 0; i < data.Length; i++)
            {
                // Each word goes out as two bytes, high byte first, and the cast drops anything
                // above 16 bits.
                opacket.Add((byte)(data[i] >> 8));
                opacket.Add((byte)(data[i] >> 0));
            }
            Con.ExchangePacket(opacket);
        }

    }

    public class PgmVlan107 : PgmProtocol
    {
        protected int Addr;
        protected int What;
        protected int[] Remap;

        public PgmVlan107(int addr, int w)
        {
            Addr = addr;
            What = w;
        }
        public PgmVlan107(int addr, int w, int[] remap) :
            this(addr, w)
        {
            List<int> l = new List<int>();
            for (int i = 0; i < remap.Length; i++)
            {
                if (remap[i] != 99)
                    l.Add(remap[i]);
            }

            Remap = l.ToArray();
        }

        protected override object ReadObject()
        {
            StringBuilder sb = new StringBuilder();
            List<byte> opacket = new List<byte>();
            opacket.Add((byte)0xA7);
            opacket.Add((byte)(Addr >> 8));
            opacket.Add((byte)(Addr & 0xFF));
            Con.ExchangePacket(opacket);
            int[] data = new int[3];
            for (int i = 0; i < 3; i++)
            {
                // Reply layout: byte 1 is one value, bytes 2 and 3 are a big-endian 16-bit value,
                // and bytes 4 to 15 are three 32-bit big-endian words.
                data[i] = opacket[4 + i * 4] << 24 |
                opacket[5 + i * 4] << 16 |
                opacket[6 + i * 4] << 8 |
                opacket[7 + i * 4];
            }
            int acceptFrameLow = (int)opacket[1];
            int acceptFrameMid = (int)opacket[2] << 8 | (int)opacket[3];
            switch (What)
            {
                case 0: //active
                    // Any nonzero value in the first reply byte counts as active.
                    bool rc = (acceptFrameLow > 0);
                    return rc;
                case 1: //primy port
                    return acceptFrameMid;

                case 2: //stav vsech portu
                    Vlan107Membership[] rcs = new Vlan107Membership[Remap.Length];
                    Enum[] res = new Enum[Remap.Length];
                    for (int i = 0; i < res.Length; i++)
                    {
                        // Remap value 63 has no 2-bit field; it is a member only when bit 18
                        // (0x40000) is set in both data[0] and data[2].
                        if (Remap[i] == 63)
                        {
                            res[i] = (((data[0] & 0x40000) > 0) && ((data[2] & 0x40000) > 0)) ? Vlan107Membership.Member : Vlan107Membership.NotMember;
                            continue;
                        }
                        // Other ports sit 12 slots in, with 16 two-bit fields per word. Remap 0
                        // gives slot 12, which is data[0], bits 24 and 25; Remap 5 gives slot 17,
                        // which is data[1], bits 2 and 3.
                        int idx1 = Remap[i] + 12;
                        int idx2 = idx1 / 16;
                        int idx3 = (idx1 % 16) * 2;
                        int r = (data[idx2] >> idx3) & 0x03;
                        res[i] = (Vlan107Membership)r;
                    }
                    return new MultiEnums(res);

                // Any What other than 0 to 2 returns null.
                default:
                    return null;
            }
        }

        protected override void WriteObject(object o)
        {
            StringBuilder sb = new StringBuilder();
            List<byte> opacket = new List<byte>();
            opacket.Add((byte)0xA7);
            opacket.Add((byte)(Addr >> 8));
            opacket.Add((byte)(Addr & 0xFF));
            Con.ExchangePacket(opacket);
            int[] data = new int[3];
            for (int i = 0; i < 3; i++)
            {
                data[i] = opacket[4 + i * 4] << 24 |
                opacket[5 + i * 4] << 16 |
                opacket[6 + i * 4] << 8 |
                opacket[7 + i * 4];
            }
            int acceptFrameLow = (int)opacket[1];
            int acceptFrameMid = (int)opacket[2] << 8 | (int)opacket[3];
            switch (What)
            {
                case 0: //active
                    // Sets the single byte to 1 or 0, and also sets bit 0 of data[0] in either
                    // case.
                    acceptFrameLow = (bool)o ? 0x1 : 0;
                    data[0] |= 0x1;
                    break;
                case 1: //primy port
                    acceptFrameMid = (int)o;
                    break;
                case 2: //stav vsech portu
                    MultiEnums rcs = (MultiEnums)o;
                    for (int i = 0; i < Remap.Length; i++)
                    {
                        if (Remap[i] == 63)
                        {
                            // NotMember clears the bit in both words, and any other value sets it
                            // in both, so the two always match.
                            if ((int)(Vlan107Membership)rcs[i].Value == (int)Vlan107Membership.NotMember)
                            {
                                data[0] &= ~0x40000;
                                data[2] &= ~0x40000;
                            }
                            else
                            {
                                data[0] |= 0x40000;
                                data[2] |= 0x40000;
                            }
                            continue;
                        }
                        int c = (int)(Vlan107Membership)rcs[i].Value;
                        int idx1 = Remap[i] + 12;
                        int idx2 = idx1 / 16;
                        int idx3 = (idx1 % 16) * 2;
                        // Clears the 2-bit field before setting it; the value is not masked, so it
                        // must fit in two bits.
                        data[idx2] &= ~(0x3 << idx3);
                        data[idx2] |= c << idx3;
                    }
                    break;
            }
            opacket.Clear();
            opacket.Add((byte)0xA6);
            opacket.Add((byte)(Addr >> 8));
            opacket.Add((byte)(Addr & 0xFF));
            // The write request repeats the read layout after opcode 0xA6 and the address: the
            // single byte, the 16-bit value high byte first, then the three words.
            opacket.Add((byte)acceptFrameLow);
            opacket.Add((byte)((acceptFrameMid >> 8) & 0xFF));
            opacket.Add((byte)((acceptFrameMid >> 0) & 0xFF));
            for (int i = 0; i < data.Length; i++)
            {
                opacket.Add((byte)((data[i] >> 24) & 0xFF));
                opacket.Add((byte)((data[i] >> 16) & 0xFF));
                opacket.Add((byte)((data[i] >> 8) & 0xFF));
                opacket.Add((byte)((data[i] >> 0) & 0xFF));
            }
            Con.ExchangePacket(opacket);
        }
    }
    public class PgmVlan107Empty : PgmProtocol
    {
        protected int Addr;
        protected int What;
        protected int[] Remap;

        public PgmVlan107Empty(int addr, int w)
        {
            Addr = addr;
            What = w;
        }
        public PgmVlan107Empty(int addr, int w, int[] remap) :
            this(addr, w)
        {
            List<int> l = new List<int>();
            for (int i = 0; i < remap.Length; i++)
            {
                if (remap[i] != 99)
                    l.Add(remap[i]);
            }

            Remap = l.ToArray();
        }

        protected override object ReadObject()
        {
            StringBuilder sb = new StringBuilder();
            List<byte> opacket = new List<byte>();
            // Only What 3 returns a value, a MultiBools with one false per Remap entry, so it
            // needs the three-argument constructor; any other What reads null, and writes do
            // nothing.
            if (What == 3)
            {
                bool[] res = new bool[Remap.Length];
                for (int i = 0; i < res.Length; i++)
                    res[i] = false;
                return new MultiBools(res);
            }

            return null;
        }

        protected override void WriteObject(object o)
        {
        }
    }
}
