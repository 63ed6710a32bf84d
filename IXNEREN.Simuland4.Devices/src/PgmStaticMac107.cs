/*
 * Gives the same field access as the single-byte variant, but the entry address goes out as two
 * bytes and the reply lays fields out differently. The enable flag is the top bit of byte 1, port
 * bits fill the rest of bytes 1 and 2, and the MAC address starts at byte 3. A write is a
 * read-modify-write: the reply is fetched, the chosen field is patched in place, and the buffer
 * goes back under a new three-byte header, so untouched fields are resent unchanged.
 */
using IXNEREN.Share;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmStaticMac107 : PgmProtocol
    {
        protected int Addr;
        protected int What;

        private int[] PortRemap;

        public PgmStaticMac107(int adr, int w, int[] remap)
        {
            Addr = adr;
            What = w;
            List<int> lrm = new List<int>();
            for (int idx = 0; idx < remap.Length; idx++)
            {
                if (remap[idx] != 99)
                    lrm.Add(remap[idx]);
            }
            PortRemap = lrm.ToArray<int>();
        }


        protected override object ReadObject()
        {
            List<Byte> message = new List<byte>();
            message.Add(0xAD);
            // High byte first: address 0x0123 is sent as 0x01, 0x23.
            message.Add((byte) ((Addr>>8) & 0xFF));
            message.Add((byte) (Addr & 0xFF));
            
            Con.ExchangePacket(message);

            switch (What)
            {
                case 0:
                    {
                        return (message[1] & 0x80) == 0x80;
                    }

                case 1:
                    {
                        bool[] bools = new bool[11];
                        // Bit 15 of this word is the enable flag. The 11-entry bools array limits
                        // remap values to 0 to 10, so a port never reads it.
                        int data16 = (message[1] << 8) | message[2];
                        for (int idx = 0; idx < bools.Length; idx++)
                            bools[idx] = (((data16 >> idx) & 1) == 1 ? true : false);
                        MultiBools mb = new MultiBools(PortRemap.Length, false);
                        for (int idx = 0; idx < mb.Count; idx++)
                            mb[idx].Value = bools[PortRemap[idx]];
                        return mb;
                    }
                case 2:
                    {
                        MacAddr ma = new MacAddr();
                        for (int i = 0; i < 6; i++)
                            ma.MacBytes[i] = message[3 + i];

                        return ma;
                    }
                default: return null;
            }
        }

        protected override void WriteObject(object o)
        {
            List<Byte> message = new List<byte>();
            message.Add(0xAD);
            message.Add((byte)((Addr >> 8) & 0xFF));
            message.Add((byte)(Addr & 0xFF));

            Con.ExchangePacket(message);

            message[0] = (byte)(Addr & 0xFF);
            switch (What)
            {
                case 0:
                    {
                        bool value = (bool)o;
                        // Only the top bit is cleared and then set, so the port bits sharing this
                        // byte are kept.
                        message[1] &= 0x7F;
                        if (value)
                            message[1] |= 0x80;
                        break;
                    }
                case 1:
                    {
                        MultiBools mb = (MultiBools)o;
                        int data16 = (message[1] << 8) | message[2];
                        for (int idx = 0; idx < mb.Count; idx++)
                        {
                            int tmp = 1 << PortRemap[idx];
                            if (mb[idx].Value)
                                data16 |= tmp;
                            else
                                data16 &= (~tmp);
                        }
                        // The enable bit from the reply is OR-ed back in, so a port write never
                        // clears it.
                        message[1] = (byte)(((data16 >> 8) & 0xFF) | (message[1] & 0x80));
                        message[2] = (byte)(data16 & 0xFF);
                        break;
                    }
                case 2:
                    {
                        MacAddr ma = (MacAddr)o;
                        for (int i = 0; i < 6; i++)
                            message[3 + i] = ma.MacBytes[i];

                        break;
                    }

            }
            // The first reply byte is replaced by 0xAC and the two address bytes. The outgoing
            // packet is this header followed by reply bytes 1 onward, with the patched field.
            message.RemoveAt(0);
            message.Insert(0, 0xAC);
            message.Insert(1, (byte)((Addr >> 8) & 0xFF));
            message.Insert(2, (byte)(Addr & 0xFF));
            Con.ExchangePacket(message);

        }

    }
}
