/*
 * Reads and writes one field of a static MAC table entry over the packet connection. What picks
 * the field: 0 for the enable flag, 1 for port membership, 2 for the MAC address. Both paths first
 * send a two-byte request holding the entry address, and the device reply comes back in the same
 * list. A write then edits the chosen field inside that reply and sends the whole buffer back
 * under a different leading byte, so fields it does not touch keep their current values. The
 * constructor fixes which bit of the port word each port uses.
 */
using IXNEREN.Share;
using System;
using System.Collections.Generic;
using System.Linq;


namespace IXNEREN.Simuland4.Devices
{
    public class PgmStaticMac : PgmProtocol
    {
        protected int Addr;
        protected int What;

        /// <summary>
        /// Bit positions in the 16-bit port word, in port order. Entries equal to 99 in the
        /// constructor input are dropped, so {0,2,99,5} becomes {0,2,5} and port 2 maps to bit 5.
        /// </summary>
        private int[] PortRemap;
        
        public PgmStaticMac(int adr, int w, int[] remap)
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
            message.Add(0x49);
            message.Add((byte) (Addr & 0xFF));

            // The reply replaces the request in message, which is why fields are read at indexes
            // past the two request bytes.
            Con.ExchangePacket(message);

            switch (What)
            {
                case 0:
                    {
                        // Only the exact byte 0x5A reads as true; any other value is false.
                        return (message[1] == 0x5A ? true : false);
                    }

                case 1:
                    {
                        bool[] bools = new bool[11];
                        // Port bits sit big-endian in reply bytes 3 and 4, and only the low 11
                        // bits are decoded, so every PortRemap value must be 0 to 10. Example:
                        // bytes 0x01,0x24 give 0x0124 with bits 2, 5 and 8 set, and remap {0,2,5}
                        // yields false, true, true.
                        int data16 = (message[3] << 8) | message[4];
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
                            ma.MacBytes[i] = message[5 + i];

                        return ma;
                    }
                default: return null;
            }
        }

        protected override void WriteObject(object o)
        {
            List<Byte> message = new List<byte>();
            message.Add(0x49);
            message.Add((byte) (Addr & 0xFF));

            Con.ExchangePacket(message);

            // The write packet reuses the reply: its first byte becomes the address, and 0x48 is
            // put in front of it below.
            message[0] = (byte) (Addr & 0xFF);
            switch (What)
            {
                case 0:
                    {
                        bool value = (bool) o;
                        message[1] = (byte)(value ? 0x5A : 0x00);
                        break;
                    }
                case 1:
                    {
                        MultiBools mb = (MultiBools)o;
                        int data16 = (message[3] << 8) | message[4];
                        for (int idx = 0; idx < mb.Count; idx++)
                        {
                            // Only bits named in PortRemap change; every other bit keeps the value
                            // the device reported.
                            int tmp = 1 << PortRemap[idx];
                            if (mb[idx].Value)
                                data16 |= tmp;
                            else
                                data16 &= (~tmp);
                        }
                        message[3] = (byte)((data16 >> 8) & 0xFF);
                        message[4] = (byte)(data16 & 0xFF);
                        break;
                    }
                case 2:
                    {
                        MacAddr ma = (MacAddr)o;
                        for (int i = 0; i < 6; i++)
                            message[5 + i] = ma.MacBytes[i];
                        
                        break;
                    }
                
            }
            message.Insert(0, 0x48);
            Con.ExchangePacket(message);

        }

    }
}
