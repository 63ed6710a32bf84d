/*
 * Reads and writes an IP address over raw packets, with Addr as the write command and Addr + 1 as
 * the read command. The parameterless constructor uses 118, so reads send 119.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmRxAddr : PgmProtocol
    {
        protected int Addr;

        public PgmRxAddr()
            : this(118)
        {
        }

        public PgmRxAddr(int addr)
        {
            Addr = addr;
        }

        protected override object ReadObject()
        {
            List<byte> byteList = new List<byte>();
            byteList.Add((byte)(Addr + 1));
            Con.ExchangePacket(byteList);
            byte[] addrBytes = new byte[4];
            // The four address bytes come from reply positions 1-4, which relies on ExchangePacket
            // leaving the reply in byteList.
            for (int index = 0; index < 4; ++index)
                addrBytes[index] = byteList[1 + index];
            return (object)new IpAddr(addrBytes);
        }

        protected override void WriteObject(object o)
        {
            IpAddr ipAddr = (IpAddr)o;
            List<byte> byteList = new List<byte>();
            byteList.Add((byte)Addr);
            foreach (byte addrByte in ipAddr.AddrBytes)
                byteList.Add(addrByte);
            Con.ExchangePacket(byteList);
        }
    }
}
