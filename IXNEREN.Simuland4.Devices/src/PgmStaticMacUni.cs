/*
 * Accesses one entry of a MAC table over the packet connection, addressed by a state byte and an
 * index. What selects the exposed field: the enable flag, the MAC address or the port membership.
 * ReadData fetches the entry and wraps it in PgmStaticMacUniData, which gives typed access to
 * fixed offsets in the raw bytes. WriteObject always reads the entry first, changes one field
 * through the wrapper and sends the full byte list back, so other fields keep their current
 * values.
 */
using IXNEREN.Share;
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmStaticMacUni : PgmProtocol
    {
        protected int Idx;
        protected int State;
        protected int PortsCount;
        protected int What;
        
        public const int STATE_MULTICAST = 0x01;

        public PgmStaticMacUni(int idx, int state, int portsCount, int what)
        {
            Idx = idx;
            State = state;
            PortsCount = portsCount;
            What = what;
        }

        /// <summary>
        /// Raw entry layout: byte 0 is the enable flag, bytes 1 to 6 the MAC address, and the port
        /// vector starts at byte 7 with eight ports per byte.
        /// </summary>
        class PgmStaticMacUniData
        {
            private const int OFFSET_B_Enable = 0;
            private const int OFFSET_B_MacAddressBase = 1;
            private const int OFFSET_B_PortVectorBase = 7;

            private int PortsCount;

            public List<Byte> Data { get; private set; }

            public PgmStaticMacUniData(int portsCount, List<Byte> data)
            {
                this.PortsCount = portsCount;
                // Drops the first reply byte so offsets count from the entry fields. The reply
                // must hold at least one byte, or GetRange throws.
                Data = data.GetRange(1, (data.Count - 1));
            }

            public bool Enabled
            {
                get
                {
                    // Only the value 1 reads as enabled; any other byte reads as disabled.
                    return Data[OFFSET_B_Enable] == 1;
                }
                set
                {
                    Data[OFFSET_B_Enable] = (byte)(value ? 1 : 0);
                }
            }

            public MacAddr MacAddress
            {
                get
                {
                    MacAddr ma = new MacAddr();
                    for (int i = 0; i < 6; i++)
                        ma.MacBytes[i] = Data[OFFSET_B_MacAddressBase + i];
                    return ma;
                }
                set
                {
                    for (int i = 0; i < 6; i++)
                        Data[OFFSET_B_MacAddressBase + i] = value.MacBytes[i];
                }
            }

            public MultiBools Membership
            {
                get
                {
                    MultiBools mb = new MultiBools(PortsCount, false);

                    for (int k = 0; k < PortsCount; k++)
                    {
                        // Port k lives in byte 7 + k/8 at bit k%8, so port 10 is byte 8, bit 2.
                        mb[k].Value = PgmProtocol.GetBit(Data[OFFSET_B_PortVectorBase + (k / 8)], (k % 8));
                    }

                    return mb;
                }

                set
                {
                    for (int k = 0; k < PortsCount; k++)
                    {
                        // All PortsCount ports are rewritten, so value must have at least that
                        // many entries.
                        Data[OFFSET_B_PortVectorBase + (k / 8)] = PgmProtocol.SetBit(Data[OFFSET_B_PortVectorBase + (k / 8)], (k % 8), value[k].Value);
                    }
                }


            }


        }
        private PgmStaticMacUniData ReadData()
        {
            List<Byte> message = new List<byte>();
            message.Add(0xC9);
            message.Add((byte) State);
            message.Add((byte) Idx);

            Con.ExchangePacket(message);

            // The reply list refilled by ExchangePacket becomes the entry data.
            return new PgmStaticMacUniData(PortsCount, message);
        }

        private void WriteData(PgmStaticMacUniData d)
        {
            List<Byte> message = new List<byte>();
            message.Add(0xC8);
            message.Add((byte) State);
            message.Add((byte) Idx);
            
            // Sends the entry bytes after a three-byte header carrying the same state and index as
            // the read.
            for (int i = 0; i < d.Data.Count; i++)
                message.Add(d.Data[i]);

            Con.ExchangePacket(message);
        }



        protected override object ReadObject()
        {
            PgmStaticMacUniData d = ReadData();

            switch (What)
            {
                case 0:
                    return d.Enabled;
                case 1:
                    return d.MacAddress;
                    
                case 2:
                    return d.Membership;

                default:
                    // Any unknown What reads as port membership, the same as 2.
                    return d.Membership;
            }

            
        }

        protected override void WriteObject(object o)
        {
            PgmStaticMacUniData d = ReadData();
            switch (What)
            {
                case 0:
                    d.Enabled = (bool)o;
                    break;
                case 1:
                    d.MacAddress = (MacAddr)o;
                    break;
                case 2:
                    d.Membership = (MultiBools)o;
                    break;
            }
            // For an unknown What the entry is written back unchanged.
            WriteData(d);
        }

        
    }
}
