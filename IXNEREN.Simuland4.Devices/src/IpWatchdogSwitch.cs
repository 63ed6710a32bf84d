/*
 * Reads and writes single fields of a watchdog switch record over the packet connection, with one
 * protocol object per address and field selector. A read sends a query command plus the low
 * address byte: 0x53 for the first class and 0xB3 for the 16 variant. The field is then taken from
 * the reply left in the same list. A write first runs that same query and patches one field in the
 * reply. It then prefixes the reply with the set command (0x52 or 0xB2) and the address and sends
 * it back, so every field not being changed is written back as read.
 */
namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Switch 1x8 watchdog version.
    /// </summary>    
    public class PgmIpWatchdogSwitch : PgmProtocol
    {
        protected int Addr;
        protected int What;

        /// <summary>
        /// adr is sent masked to its low byte, so 0x105 goes out as 0x05. w picks the field: 0 and
        /// 3 both come from reply byte 1 (the whole byte, or its lowest bit), 1 is byte 2, and 2 is
        /// bytes 3 to 6.
        /// </summary>
        public PgmIpWatchdogSwitch(int adr, int w)
        {
            Addr = adr;
            What = w;
        }

        protected override object ReadObject()
        {
            System.Collections.Generic.List<byte> data = new System.Collections.Generic.List<byte>();

            data.Add(0x53);
            data.Add((byte)(Addr & 0xFF));
            
            Con.ExchangePacket(data);

            switch (What)
            {
                case 0:
                    return (int)data[1];//timer

                case 1:
                    return (int)data[2];
                
                case 2:

                    IpAddr addr = new IpAddr();

                    for(int i = 0; i < 4; i++)
                    {
                        addr.AddrBytes[i] = data[3 + i];
                    }

                    return addr;

                case 3://enabled
                    return (data[1] & 1) > 0;
            }

            // Selectors outside 0 to 3 yield null.
            return null;
        }

        protected override void WriteObject(object o)
        {            
            System.Collections.Generic.List<byte> data = new System.Collections.Generic.List<byte>();

            data.Add(0x53);
            data.Add((byte)(Addr & 0xFF));

            Con.ExchangePacket(data);

            // Selector 0 has no case, so a write with it sends the record back unchanged, as does
            // any other unlisted selector.
            switch (What)
            {
                case 1:
                    int ms = (int)o;
                    // Only the low 8 bits are kept, so 300 is stored as 44.
                    data[2] = (byte)ms;
                    break;

                case 2:
                    IpAddr addr = (IpAddr)o;

                    for (int i = 0; i < 4; i++)
                        data[3 + i] = addr.AddrBytes[i];
                    break;

                case 3:
                    bool en = (bool)o;
                    // Clears bit 0 and then sets it for true, leaving the other seven bits of byte
                    // 1 as read.
                    data[1] &= 0xFE;
                    if (en)
                        data[1] |= 0x01;
                    break;
            }

            // Drops reply byte 0 and puts the command and address in front, so a reply [r0, 0x05,
            // 0x0A, 10, 0, 0, 5] is sent as [0x52, addr, 0x05, 0x0A, 10, 0, 0, 5].
            data.RemoveAt(0);
            data.Insert(0, 0x52);
            data.Insert(1, (byte)(Addr & 0xFF));

            Con.ExchangePacket(data);
        }
    }

    /// <summary>
    /// Protocol for one lan switch for 16
    /// </summary>
    public class PgmIpWatchdogSwitch16 : PgmProtocol
    {
        protected int Addr;
        protected int What;

        public PgmIpWatchdogSwitch16(int adr, int w)
        {
            Addr = adr;
            What = w;
        }

        protected override object ReadObject()
        {
            System.Collections.Generic.List<byte> data = new System.Collections.Generic.List<byte>();

            // Same layout and field selectors as the 8-port class; only the command bytes differ,
            // 0xB3 to query and 0xB2 to set.
            data.Add(0xB3);
            data.Add((byte)(Addr & 0xFF));

            Con.ExchangePacket(data);

            switch (What)
            {
                case 0:
                    return (int)data[1];//timer

                case 1:
                    return (int)data[2];

                case 2:

                    IpAddr addr = new IpAddr();

                    for (int i = 0; i < 4; i++)
                    {
                        addr.AddrBytes[i] = data[3 + i];
                    }

                    return addr;

                case 3://enabled
                    return (data[1] & 1) > 0;
            }

            return null;
        }

        protected override void WriteObject(object o)
        {
            System.Collections.Generic.List<byte> data = new System.Collections.Generic.List<byte>();

            data.Add(0xB3);
            data.Add((byte)(Addr & 0xFF));

            Con.ExchangePacket(data);

            switch (What)
            {
                case 1:
                    int ms = (int)o;
                    data[2] = (byte)ms;
                    break;

                case 2:
                    IpAddr addr = (IpAddr)o;

                    for (int i = 0; i < 4; i++)
                        data[3 + i] = addr.AddrBytes[i];
                    break;

                case 3:
                    bool en = (bool)o;
                    data[1] &= 0xFE;
                    if (en)
                        data[1] |= 0x01;
                    break;
            }

            data.RemoveAt(0);
            data.Insert(0, 0xB2);
            data.Insert(1, (byte)(Addr & 0xFF));

            Con.ExchangePacket(data);
        }
    }
}
