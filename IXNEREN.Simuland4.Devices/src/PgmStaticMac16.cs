/*
 * Reads and writes one field of the static MAC entry selected by Idx over the packet connection:
 * an enable bit, a named port membership set or a MAC address, chosen by What. The reply to a
 * two-byte request holds the enable bit in byte 1, the MAC address in bytes 2 to 7 and four 16-bit
 * port words in bytes 8 to 15. Ports are grouped: each group owns one 16-bit word, and PortCount
 * gives how many ports of each group are used. A write patches the chosen field in the reply and
 * sends the reply back.
 */
using IXNEREN.Share;
using System;
using System.Collections.Generic;
using System.Text;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmStaticMac16 : PgmProtocol
    {
       
        protected int What;
        protected int Idx;

        /// <summary>
        /// One name per reported port. Its length sets how many ports are read, so it must not
        /// exceed the sum of PortCount.
        /// </summary>
        protected string[] PortNames;
        /// <summary>
        /// Used ports per group. Group i maps to bits i*16 onward, and at most four groups fit in
        /// the reply.
        /// </summary>
        protected int[] PortCount;

        public PgmStaticMac16(int w, int idx, string[] pnames, int[] pc)
        {
            What = w;
            Idx = idx;
            PortNames = pnames;
            PortCount = pc;
        }


        protected override object ReadObject()
        {
            StringBuilder sb = new StringBuilder();
          
            List<Byte> message = new List<byte>();
            message.Add(0x5F);
            message.Add((byte)(Idx & 0xFF));

            Con.ExchangePacket(message);

            switch (What)
            {
                case 0:
                    {
                        return (message[1] & 1) > 0;
                    }

                case 1:
                    {
                        // remapping for ports
                        MultiBools mb = new MultiBools(new bool[PortNames.Length]);
                        List<int> portIdRemap = new List<int>();
                        // Flattens the groups: PortCount {3,2} gives {0,1,2,16,17}, so port 3 is
                        // bit 0 of the second word.
                        for (int i = 0; i < PortCount.Length; i++)
                            for (int j = 0; j < PortCount[i]; j++)
                                portIdRemap.Add(i*16 + j);

                        // convert to actual bool values
                        int[] data16 = new int[4];
                        for (int i = 0; i < 4; i++)
                            data16[i] = (message[8 + i * 2] << 8) + message[8 + i * 2 + 1];
                        for (int idx = 0; idx < mb.Count; idx++)
                        {
                            int cidx = portIdRemap[idx];
                            mb[idx].Name = PortNames[idx];
                            // cidx/16 picks the word and cidx%16 picks the bit; for cidx 17 that
                            // is word 1, bit 1.
                            mb[idx].Value = (data16[cidx / 16] & (1 << (cidx % 16))) > 0;
                        }
                        return mb;
                    }
                case 2:
                    {
                        MacAddr ma = new MacAddr();
                        for (int i = 0; i < 6; i++)
                            ma.MacBytes[i] = message[2 + i];

                        return ma;
                    }
                default: return null;
            }
        }

        protected override void WriteObject(object o)
        {
            List<Byte> message = new List<byte>();
            message.Add(0x5F);
            message.Add((byte)(Idx & 0xFF));

            Con.ExchangePacket(message);

            message[0] = (byte) (Idx & 0xFF);
            switch (What)
            {
                case 0:
                    {
                        bool value = (bool)o;
                            
                        int offset = message[1];
                        // Only bit 0 changes; the other bits of byte 1 are written back as read.
                        offset &= (~0x01);
                        offset |= (value ? 0x01 : 0x00);
                        message[1] = (byte)offset;

                        break;
                    }
                case 1:
                    {
                        // remapping for ports
                        
                        List<int> portIdRemap = new List<int>();
                        for (int i = 0; i < PortCount.Length; i++)
                            for (int j = 0; j < PortCount[i]; j++)
                                portIdRemap.Add(i * 16 + j);

                        // convert to actual bool values
                        int[] data16 = new int[4];
                        for (int i = 0; i < 4; i++)
                            data16[i] = (message[8 + i * 2] << 8) + message[8 + i * 2 + 1];
                        MultiBools mb = (MultiBools)o;
                        for (int idx = 0; idx < mb.Count; idx++)
                        {
                            int cidx = portIdRemap[idx];
                            // Ports beyond mb.Count and unused bits in each word keep the values
                            // the device reported.
                            if (mb[idx].Value)
                                data16[cidx / 16] |= (1 << (cidx % 16));
                            else
                                data16[cidx / 16] &= (~(1 << (cidx % 16)));

                        }
                        for (int i = 0; i < 4; i++)
                        {
                            message[8 + i * 2] = (byte)((data16[i]>>8) & 0xFF);
                            message[8 + i * 2 + 1] = (byte)(data16[i] & 0xFF);
                        }
                        break;
                    }
                
                case 2:
                    {
                        MacAddr ma = (MacAddr)o;
                        for (int i = 0; i < 6; i++)
                            message[2 + i] = ma.MacBytes[i];

                        break;
                    }
                
            }
            // The reply's first byte was replaced by Idx above, and 0x5E in front of it makes the
            // write packet.
            message.Insert(0, 0x5E);
            Con.ExchangePacket(message);

        }
    }
}
