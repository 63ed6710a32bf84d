/*
 * Reads and writes an IP address keyed by What over raw packets. Reads send Addr + 1 (119) and
 * What; writes send 118, What and the four address bytes. Addr stays 118 because no constructor
 * sets it.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmRxAddr25 : PgmProtocol
    {
        protected int What;
        protected int Addr = 118;

        public PgmRxAddr25(int w)
        {
            What = w;
        }

        protected override object ReadObject()
        {
            List<byte> byteList = new List<byte>();
            byteList.Add((byte)(Addr + 1));
            byteList.Add((byte)What);
            Con.ExchangePacket(byteList);
            byte[] addrBytes = new byte[4];
            // Address bytes come from reply positions 1-4 whatever the request length.
            for (int index = 0; index < 4; ++index)
                addrBytes[index] = byteList[1 + index];
            return (object)new IpAddr(addrBytes);
        }

        protected override void WriteObject(object o)
        {
            IpAddr ipAddr = (IpAddr)o;
            List<byte> byteList = new List<byte>();
            byteList.Add((byte)Addr);
            byteList.Add((byte)What);
            foreach (byte addrByte in ipAddr.AddrBytes)
                byteList.Add(addrByte);
            Con.ExchangePacket(byteList);
        }
    }
}
