/*
 * Reads and writes an IP address over raw packets, with Addr as the write command and Addr + 1 as
 * the read command, each followed by DataOffset. The one-argument constructor uses 120, so reads
 * send 121 and DataOffset.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmTxAddr : PgmProtocol
    {
        protected int DataOffset;
        protected int Addr;

        public PgmTxAddr(int ofst)
            : this(ofst, 120)
        {
        }

        public PgmTxAddr(int ofst, int addr)
        {
            DataOffset = ofst;
            Addr = addr;
        }

        protected override object ReadObject()
        {
            List<byte> byteList = new List<byte>();
            byteList.Add((byte)(Addr + 1));
            byteList.Add((byte)DataOffset);
            Con.ExchangePacket(byteList);
            byte[] addrBytes = new byte[4];
            // Address bytes come from reply positions 1-4, which relies on ExchangePacket leaving
            // the reply in byteList.
            for (int index = 0; index < 4; ++index)
                addrBytes[index] = byteList[1 + index];
            return (object)new IpAddr(addrBytes);
        }

        protected override void WriteObject(object o)
        {
            IpAddr ipAddr = (IpAddr)o;
            List<byte> byteList = new List<byte>();
            byteList.Add((byte)Addr);
            byteList.Add((byte)DataOffset);
            foreach (byte addrByte in ipAddr.AddrBytes)
                byteList.Add(addrByte);
            Con.ExchangePacket(byteList);
        }
    }
}
