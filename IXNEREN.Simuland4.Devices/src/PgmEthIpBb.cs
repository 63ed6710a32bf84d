/*
 * Gets (0x47) or sets (0x46) a four-byte IPv4 address at a slot and data offset. The reply is read
 * from the same list after the exchange.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmEthIpBb : PgmProtocol
    {
        protected int SlotOffset;
        protected int DataOffset;

        public PgmEthIpBb(int slot, int d)
        {
            SlotOffset = slot;
            DataOffset = d;
        }

        //Responce Dataを読んでIPアドレス化する
        protected override Object ReadObject()
        {
            List<byte> buf = new List<byte>();
            buf.Add(0x47);  //get
            buf.Add((byte)SlotOffset);
            buf.Add((byte)DataOffset);

            Con.ExchangePacket(buf);

            // Reply bytes 1 to 4 form the address in the order received.
            byte[] ipbytes = new byte[4] { buf[1], buf[2], buf[3], buf[4] };
            return new IpAddr(ipbytes);
        }

        //Requestオブジェクトを作って送る
        protected override void WriteObject(Object o)
        {
            List<byte> buf = new List<byte>();
            // The object must be an IpAddr, or the cast throws before anything is sent.
            IpAddr val = (IpAddr)o;
            buf.Add(0x46);
            buf.Add((byte)SlotOffset);
            buf.Add((byte)DataOffset);

            byte[] bytes = val.AddrBytes;
            // Exactly the first four bytes of AddrBytes follow the three-byte header.
            for (int i = 0; i < 4; i++)
            {
                byte b = bytes[i];
                buf.Add(b);
            }
            Con.ExchangePacket(buf);
        }
    }
}
