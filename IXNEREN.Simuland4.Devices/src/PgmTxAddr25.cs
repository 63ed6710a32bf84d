/*
 * Reads and writes an IP address selected by What and DataOffset over raw packets. Reads send 121,
 * What and DataOffset and take reply bytes 1-4; writes send 120, What, DataOffset and the four
 * address bytes. Addr stays 120 because no constructor sets it.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmTxAddr25 : PgmProtocol
    {
        protected int What;
        protected int DataOffset;
        protected int Addr = 120;

        public PgmTxAddr25(int w, int ofs)
        {
            What = w;
            DataOffset = ofs;
        }

        protected override object ReadObject()
        {
            List<byte> byteList = new List<byte>();
            byteList.Add((byte)(Addr + 1));
            byteList.Add((byte)What);
            byteList.Add((byte)DataOffset);
            Con.ExchangePacket(byteList);
            byte[] addrBytes = new byte[4];
            // Reply positions 1-4 are used whatever the request length, which relies on
            // ExchangePacket leaving the reply in byteList.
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
            byteList.Add((byte)DataOffset);
            foreach (byte addrByte in ipAddr.AddrBytes)
                byteList.Add(addrByte);
            Con.ExchangePacket(byteList);
        }
    }
}
