/*
 * Reads and writes the per-port membership bits for one Port as a MultiBools of PortsCount
 * entries. ReadData fetches the reply with request 0xCD and wraps it in PgmPortVlanUniData, which
 * drops the first reply byte and maps port i to bit i % 8 of byte i / 8. WriteData sends the same
 * bytes back after request 0xCC and Port. WriteObject reads before it writes, so bytes and bits
 * outside the membership range go back as read.
 */
using IXNEREN;
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Objekt na smerovace.
    /// </summary>
    public class PgmPortVlanUni : PgmProtocol
    {
        private class PgmPortVlanUniData
        {
            private const int OFFSET_B_PortVectorBase = 0;

            private int PortsCount;
            public List<byte> Data { get; private set; }
            public PgmPortVlanUniData(int portsCount, List<byte> data)
            {
                this.PortsCount = portsCount;
                // Skips the reply's first byte so Data[0] holds the bits of ports 0 to 7; an empty
                // reply makes GetRange throw.
                this.Data = data.GetRange(1, data.Count - 1);
            }

            public MultiBools Membership
            {
                get
                {
                    MultiBools membershipPortsBools = new MultiBools(PortsCount, false);
                    for (Int32 i = 0; i < PortsCount; i++)
                    {
                        // Port 10 reads byte 1, bit position 2; Data must hold at least
                        // (PortsCount + 7) / 8 bytes.
                        membershipPortsBools[i].Value = PgmProtocol.GetBit(Data[i / 8], i % 8);
                    }
                    return membershipPortsBools;
                }
                set
                {
                    // value must have at least PortsCount entries; bits past PortsCount in the
                    // last byte are left as read.
                    for (Int32 i = 0; i < PortsCount; i++)
                    {
                        Data[i / 8] = PgmProtocol.SetBit(Data[i / 8], i % 8, value[i].Value);
                    }
                }
            }
        }

        protected int Port;
        protected int PortsCount;

        public PgmPortVlanUni(int port, int portsCount)
        {
            Port = port;
            PortsCount = portsCount;
        }

        #region Cteni/zapis celeho paketu

        private PgmPortVlanUniData ReadData()
        {
            List<byte> opacket = new List<byte>();
            opacket.Add((byte)0xCD);
            opacket.Add((byte)Port);
            Con.ExchangePacket(opacket);

            return new PgmPortVlanUniData(PortsCount, opacket);
        }

        private void WriteData(PgmPortVlanUniData d)
        {
            List<byte> opacket = new List<byte>();

            opacket.Add((byte)0xCC);
            opacket.Add((byte)Port);
            for (Int32 i = 0; i < d.Data.Count; i++)
                opacket.Add(d.Data[i]);
            Con.ExchangePacket(opacket);
        }

        #endregion

        protected override object ReadObject()
        {
            return ReadData().Membership;
        }

        protected override void WriteObject(object o)
        {
            PgmPortVlanUniData d = ReadData();
            d.Membership = (MultiBools)o;
            WriteData(d);
        }
    }
}
