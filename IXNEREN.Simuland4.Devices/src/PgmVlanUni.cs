/*
 * Reads and writes one field of a VLAN entry at a 16-bit address, through a nested class that maps
 * fields onto the entry's bytes. ReadData sends 0xC7 and the address, high byte first, and wraps
 * the reply without its first byte. WriteData sends 0xC6, the address and those bytes. A write
 * reads the entry first, changes only the field What selects and writes the bytes back. Byte 0
 * holds the enable bit and the top four ID bits, byte 1 the low ID byte, byte 2 the override bit
 * and priority, and bytes 3 on the membership.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmVlanUni : PgmProtocol
    {
        protected int Addr;
        protected int What;
        /// <summary>
        /// The two-argument constructor leaves this at 0, which gives an empty membership list.
        /// </summary>
        protected int PortsCount;

        public PgmVlanUni(int addr, int w)
        {
            Addr = addr;
            What = w;
        }

        public PgmVlanUni(int addr, int w, int portsCount) : this(addr, w)
        {
            PortsCount = portsCount;
        }

        private PgmVlanUniData ReadData()
        {
            List<byte> Data = new List<byte>
            {
                0xC7,
                (byte)(Addr >> 8),
                (byte)(Addr & 0xff)
            };
            Con.ExchangePacket(Data);

            // The reply is read from the same list after the exchange and becomes the entry's
            // bytes.
            return new PgmVlanUniData(PortsCount, Data);
        }

        private void WriteData(PgmVlanUniData d)
        {
            List<byte> Data = new List<byte>
            {
                0xC6,
                (byte)(Addr >> 8),
                (byte)(Addr & 0xff)
            };
            // The bytes go out in the order ReadData stored them, so only the edited field differs
            // from what was read.
            for (int i = 0; i < d.Data.Count; i++)
            {
                Data.Add(d.Data[i]);
            }

            Con.ExchangePacket(Data);
        }

        protected override object ReadObject()
        {
            PgmVlanUniData d = ReadData();
            switch (What)
            {
                case 0:
                    return d.Enable;
                case 1:
                    return d.Membership;
                case 2:
                    return d.PriorityOverride;
                case 3:
                    return d.Priority;
                case 4:
                    return d.Vid;
                default:
                    break;
            }

            return null;
        }
        protected override void WriteObject(object o)
        {
            PgmVlanUniData d = ReadData();
            switch (What)
            {
                case 0:
                    d.Enable = (bool)o;
                    break;
                case 1:
                    d.Membership = (MultiEnums)o;
                    break;
                case 2:
                    d.PriorityOverride = (bool)o;
                    break;
                case 3:
                    d.Priority = (int)o;
                    break;
                case 4:
                    d.Vid = (int)o;
                    break;
            }
            // Any other What writes the entry back exactly as it was read.
            WriteData(d);
        }

        class PgmVlanUniData
        {
            /// <summary>
            /// Three header bytes plus eight membership bytes give room for 32 ports at four per
            /// byte.
            /// </summary>
            const int DataSize = 11;

            /// <summary>
            /// Enable is bit 4 of byte 0, above the four top ID bits at bits 3 to 0 of the same
            /// byte.
            /// </summary>
            const int OFFSET_B_Enable = 0;
            const int OFFSET_b_Enable = 4;

            const int OFFSET_B_Vid8 = 0;
            const int OFFSET_b_Vid8H = 3;
            const int OFFSET_b_Vid8L = 0;

            const int OFFSET_B_Vid0 = 1;
            const int OFFSET_b_Vid0H = 7;
            const int OFFSET_b_Vid0L = 0;

            const int OFFSET_B_Priority = 2;
            const int OFFSET_b_PriorityOverride = 3;
            const int OFFSET_b_PriorityValueH = 2;
            const int OFFSET_b_PriorityValueL = 0;

            const int OFFSET_B_MembershipBase = 3;

            int PortsCount;

            public PgmVlanUniData(int portsCount)
            {
                PortsCount = portsCount;
                // Data starts empty, with room reserved for DataSize bytes.
                Data = new List<byte>(DataSize);
            }

            public PgmVlanUniData(int portsCount, List<byte> data)
            {
                PortsCount = portsCount;
                // Reply byte 0 is skipped, so index 0 here is the second byte of the reply.
                Data = data.GetRange(1, data.Count - 1);
            }

            public List<byte> Data { get; private set; }

            public bool Enable
            {
                get
                {
                    return GetBit(Data[OFFSET_B_Enable], OFFSET_b_Enable);
                }

                set
                {
                    Data[OFFSET_B_Enable] = SetBit(Data[OFFSET_B_Enable], OFFSET_b_Enable, value);
                }
            }

            public MultiEnums Membership
            {
                get
                {
                    Enum[] Values = new Enum[(PortsCount)];
                    for (int i = 0; i < PortsCount; i++)
                    {
                        int B = i / 4;
                        int offset = (i % 4) * 2;
                        // Port i sits in byte 3 + i / 4 at bits offset + 1 and offset, so port 5
                        // is in byte 4, bits 2 and 3.
                        int value = GetBits(Data[OFFSET_B_MembershipBase + B], offset + 1, offset);
                        Values[i] = (Vlan6097Membership)value;
                    }
                    return new MultiEnums(Values);
                }

                set
                {
                    for (int i = 0; i < PortsCount; i++)
                    {
                        // value needs at least PortsCount entries, and each entry is written into
                        // its own two bits.
                        Vlan6097Membership va = (Vlan6097Membership)value[i].Value;
                        int B = i / 4;
                        int offset = (i % 4) * 2;
                        Data[OFFSET_B_MembershipBase + B] = SetBits(Data[OFFSET_B_MembershipBase + B], offset + 1, offset, (int)va);
                    }
                }
            }

            public bool PriorityOverride
            {
                get
                {
                    return GetBit(Data[OFFSET_B_Priority], OFFSET_b_PriorityOverride);
                }

                set
                {
                    Data[OFFSET_B_Priority] = SetBit(Data[OFFSET_B_Priority], OFFSET_b_PriorityOverride, value);
                }
            }

            public int Priority
            {
                get
                {
                    // The priority is bits 2 to 0 of byte 2, so it ranges from 0 to 7.
                    return GetBits(Data[OFFSET_B_Priority], OFFSET_b_PriorityValueH, OFFSET_b_PriorityValueL);
                }

                set
                {
                    Data[OFFSET_B_Priority] = SetBits(Data[OFFSET_B_Priority], OFFSET_b_PriorityValueH, OFFSET_b_PriorityValueL, value);
                }
            }

            public int Vid
            {
                get
                {
                    // With a byte 0 low nibble of 0x5 and a byte 1 of 0xAB, the ID is 0x5AB.
                    return (GetBits(Data[OFFSET_B_Vid8], OFFSET_b_Vid8H, OFFSET_b_Vid8L) << 8) + GetBits(Data[OFFSET_B_Vid0], OFFSET_b_Vid0H, OFFSET_b_Vid0L);
                }

                set
                {
                    // The ID is split into a four-bit high part and a low byte, and bits above 11
                    // are dropped, so 0x1ABC is stored as 0xABC.
                    Data[OFFSET_B_Vid8] = SetBits(Data[OFFSET_B_Vid8], OFFSET_b_Vid8H, OFFSET_b_Vid8L, (value >> 8) & 0x0f);
                    Data[OFFSET_B_Vid0] = SetBits(Data[OFFSET_B_Vid0], OFFSET_b_Vid0H, OFFSET_b_Vid0L, value & 0xff);
                }
            }

        }
    }
}
