/*
 * Reads and writes settings over raw packets, with command 109 for reads and 108 for writes, each
 * followed by Addr. Addr 0 and 16 carry a 16-bit big-endian number, and 1 and 17 an IP address;
 * other codes read as null and write nothing.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmTcpClient : PgmProtocol
    {
        protected int Addr;

        public PgmTcpClient(int addr)
        {
            Addr = addr;
        }

        protected override object ReadObject()
        {
            List<byte> byteList = new List<byte>();
            byteList.Add((byte)109);
            byteList.Add((byte)Addr);
            Con.ExchangePacket(byteList);
            switch (Addr)
            {
                case 0:
                case 16:
                    // Example: reply bytes 0x1F and 0x90 at positions 1 and 2 give 8080.
                    return (object)(int)((uint)byteList[1] << 8 | (uint)byteList[2]);
                case 1:
                case 17:
                    byte[] addrBytes = new byte[4];
                    for (int index = 0; index < 4; ++index)
                        addrBytes[index] = byteList[1 + index];
                    return (object)new IpAddr(addrBytes);
                default:
                    return (object)null;
            }
        }

        protected override void WriteObject(object o)
        {
            List<byte> byteList = new List<byte>();
            byteList.Add((byte)108);
            byteList.Add((byte)Addr);
            switch (Addr)
            {
                case 0:
                case 16:
                    int num = (int)o;
                    // Only the low 16 bits are sent: 70000 goes out as 0x11 0x70 and reads back as
                    // 4464.
                    byteList.Add((byte)(num >> 8));
                    byteList.Add((byte)(num & (int)byte.MaxValue));
                    break;
                case 1:
                case 17:
                    foreach (byte addrByte in ((IpAddr)o).AddrBytes)
                        byteList.Add(addrByte);
                    break;
                default:
                    // Returning here skips the exchange, so unknown codes never reach the device.
                    return;
            }
            Con.ExchangePacket(byteList);
        }
    }
}
