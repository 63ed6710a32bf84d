/*
 * Accesses one field of a record fetched with command 81 followed by the low byte of Addr. What
 * picks the field: 0 is reply byte 1, 1 is byte 2, and 2 is bytes 3-6 as an IP address.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmIpWatchdog : PgmProtocol
    {
        protected int Addr;
        protected int What;

        public PgmIpWatchdog(int adr, int w)
        {
            Addr = adr;
            What = w;
        }

        protected override object ReadObject()
        {
            List<byte> byteList1 = new List<byte>();
            byteList1.Add((byte)81);
            // Masking keeps only the low byte, so Addr 260 sends 4.
            byteList1.Add((byte)(Addr & (int)byte.MaxValue));
            Con.ExchangePacket(byteList1);
            switch (What)
            {
                case 0:
                    return (object)(int)byteList1[1];
                case 1:
                    return (object)(int)byteList1[2];
                case 2:
                    IpAddr ipAddr = new IpAddr();
                    for (int index = 0; index < 4; ++index)
                        ipAddr.AddrBytes[index] = byteList1[3 + index];
                    return (object)ipAddr;
                default:
                    return (object)null;
            }
        }

        protected override void WriteObject(object o)
        {
            List<byte> byteList = new List<byte>();
            byteList.Add((byte)81);
            byteList.Add((byte)(Addr & (int)byte.MaxValue));
            // The current record is fetched first so that the write sends it back with only one
            // field patched; What 0 has no case, so the record is resent unchanged.
            Con.ExchangePacket(byteList);
            switch (What)
            {
                case 1:
                    int num = (int)o;
                    byteList[2] = (byte)num;
                    break;
                case 2:
                    IpAddr ipAddr = (IpAddr)o;
                    for (int index = 0; index < 4; ++index)
                        byteList[3 + index] = ipAddr.AddrBytes[index];
                    break;
            }
            // Swapping the leading byte and inserting Addr gives 80, Addr, then the reply bytes
            // from position 1 on, so each field sits one position later than it did in the reply.
            byteList.RemoveAt(0);
            byteList.Insert(0, (byte)80);
            byteList.Insert(1, (byte)(Addr & (int)byte.MaxValue));
            Con.ExchangePacket(byteList);
        }
    }
}
