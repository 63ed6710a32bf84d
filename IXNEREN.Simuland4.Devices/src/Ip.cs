/*
 * Classes that read and write a device's IP settings (address, gateway, mask, enable flags and
 * VLAN registers) by overriding PgmProtocol's ReadObject and WriteObject. Most of them build a
 * byte list that starts with a command byte, pass it to Con.ExchangePacket, and then decode the
 * reply from that same list. Reads and writes use different command bytes, except PgmIpEnable,
 * which reads the flag block and sends it back with one byte changed. PgmNetworkSNMP uses SNMP get
 * and set on an OID built from its DataOffset instead of a packet. The constructor integer picks
 * the reply byte, register or OID a single instance works on.
 */
namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Reads the address with command 0x63 and writes it with 0x62 followed by the four address
    /// bytes, using IpAddr in both directions.
    /// </summary>
    public class PgmIpAddress : PgmProtocol
    {
        protected override object ReadObject()
        {
            System.Collections.Generic.List<byte> packet = new System.Collections.Generic.List<byte>();

            packet.Add(0x63);

            // The indexes read below are taken from this same list, so the code relies on
            // ExchangePacket leaving the reply in packet; a reply shorter than five entries makes
            // packet[1 + i] throw ArgumentOutOfRangeException.
            Con.ExchangePacket(packet);

            // The reply carries the four address bytes right after the echoed command byte.
            byte[] addr = new byte[4];

            for (int i = 0; i < 4; i++)
            {
                addr[i] = packet[1 + i];
            }

            return new IpAddr(addr);
        }

        protected override void WriteObject(object o)
        {
            // The cast throws InvalidCastException if o is not an IpAddr.
            IpAddr ip = (IpAddr)o;

            System.Collections.Generic.List<byte> packet = new System.Collections.Generic.List<byte>();

            packet.Add(0x62);

            byte[] ipBytes = ip.AddrBytes;

            // Only the first four entries of AddrBytes are sent; a shorter array throws
            // IndexOutOfRangeException.
            for (int i = 0; i < 4; i++)
            {
                byte b = ipBytes[i];

                packet.Add(b);
            }

            // The reply to a write is not inspected.
            Con.ExchangePacket(packet);
        }
    }

    /// <summary>
    /// Several instances with different offsets can share one flag block, because each one reads
    /// and writes a single byte of the same 0x69 reply.
    /// </summary>
    public class PgmIpEnable : PgmProtocol
    {
        /// <summary>
        /// Index into the reply after the command byte; 0 selects packet[1] and 2 selects
        /// packet[3].
        /// </summary>
        protected int DataOffset;

        /// <summary>
        /// ofst picks which reply byte holds the flag, counted after the command byte.
        /// </summary>
        public PgmIpEnable(int ofst)
        {
            DataOffset = ofst;
        }

        protected override object ReadObject()
        {
            System.Collections.Generic.List<byte> packet = new System.Collections.Generic.List<byte>();

            packet.Add(0x69);

            Con.ExchangePacket(packet);

            // Any nonzero byte reads as enabled.
            return packet[1 + DataOffset] > 0;
        }

        protected override void WriteObject(object o)
        {
            bool b = (bool)o;

            System.Collections.Generic.List<byte> packet = new System.Collections.Generic.List<byte>();

            packet.Add(0x69);

            // The current block is read first so the write below can send every other byte back as
            // it was.
            Con.ExchangePacket(packet);

            // For example, with DataOffset 2 and b true, packet[3] becomes 0x01.
            packet[1 + DataOffset] = b == true ? (byte)0x01 : (byte)0x00;

            // The reply from the read is sent back unchanged except for the flag byte and the
            // command byte, so the neighbouring flags keep their values.
            packet[0] = 0x68;

            Con.ExchangePacket(packet);
        }
    }

    /// <summary>
    /// Same layout as PgmIpAddress, for the gateway, with read command 0x67 and write command 0x66.
    /// </summary>
    public class PgmIpGw : PgmProtocol
    {
        protected override object ReadObject()
        {
            System.Collections.Generic.List<byte> packet = new System.Collections.Generic.List<byte>();

            packet.Add(0x67);

            Con.ExchangePacket(packet);

            byte[] addr = new byte[4];

            for (int i = 0; i < 4; i++)
            {
                addr[i] = packet[1 + i];
            }

            return new IpAddr(addr);
        }

        protected override void WriteObject(object o)
        {
            IpAddr ip = (IpAddr)o;

            System.Collections.Generic.List<byte> packet = new System.Collections.Generic.List<byte>();

            packet.Add(0x66);

            byte[] ipBytes = ip.AddrBytes;

            for (int i = 0; i < 4; i++)
            {
                byte b = ipBytes[i];
                packet.Add(b);
            }

            Con.ExchangePacket(packet);
        }
    }

    /// <summary>
    /// Same four-byte layout for the subnet mask, with read command 0x65 and write command 0x64,
    /// using IpMask.
    /// </summary>
    public class PgmIpMask : PgmProtocol
    {
        protected override object ReadObject()
        {
            System.Collections.Generic.List<byte> packet = new System.Collections.Generic.List<byte>();

            packet.Add(0x65);

            Con.ExchangePacket(packet);

            IpMask mask = new IpMask();

            for (int i = 0; i < 4; i++)
            {
                // Bytes are copied into the MaskBytes of a new IpMask, so its constructor must
                // already give MaskBytes at least four entries.
                mask.MaskBytes[i] = packet[1 + i];
            }

            return mask;
        }

        protected override void WriteObject(object o)
        {
            IpMask mask = (IpMask)o;
            System.Collections.Generic.List<byte> packet = new System.Collections.Generic.List<byte>();

            packet.Add(0x64);
            for (int i = 0; i < 4; i++)
            {
                packet.Add(mask.MaskBytes[i]);
            }

            Con.ExchangePacket(packet);
        }
    }

    /// <summary>
    /// One VLAN register per instance; valid registers here are 1, 2 and 3.
    /// </summary>
    public class PgmIpVlan : PgmProtocol
    {
        protected int DataOffset;

        public PgmIpVlan(int d)
        {
            DataOffset = d;
        }

        /// <summary>
        /// DataOffset is both the register number sent and the selector for how the reply is
        /// decoded: 1 flag, 2 16-bit big-endian value, 3 single byte.
        /// </summary>
        protected override object ReadObject()
        {
            System.Collections.Generic.List<byte> packet = new System.Collections.Generic.List<byte>();

            packet.Add(0x6B);
            // The cast keeps only the low 8 bits of DataOffset.
            packet.Add((byte)DataOffset);//register

            Con.ExchangePacket(packet);

            // The reply does not echo the register, so data starts right after the command byte at
            // index 1.
            switch (DataOffset)
            {
                case 1:
                    // Any nonzero byte reads as true.
                    if (packet[1] > 0)
                    {
                        return true;
                    }
                    return false;

                case 2:
                    // Big-endian: bytes 0x01 0x2C give 300.
                    return (packet[1] << 8) | packet[2];

                case 3:
                    return (int)packet[1];

                // An unknown register still sends the read but returns null to the caller.
                default:
                    return null;
            }
        }

        protected override void WriteObject(object o)
        {
            System.Collections.Generic.List<byte> packet = new System.Collections.Generic.List<byte>();
            packet.Add(0x6A);
            packet.Add((byte)DataOffset);//register

            // For a register other than 1, 2 or 3 no case matches, and the packet is sent with
            // only the command and register bytes.
            switch (DataOffset)
            {
                case 1:
                    int b = (bool)o == true ? 1 : 0;
                    packet.Add((byte)b);
                    break;

                case 2:
                    int i = (int)o;
                    // High byte first to match the read order; values above 0xFFFF lose their
                    // upper bits.
                    int bt1 = i >> 8;
                    int bt2 = i & 0xFF;
                    packet.Add((byte)bt1);
                    packet.Add((byte)bt2);
                    break;

                case 3:
                    int m = (int)o;
                    // The cast keeps only the low byte; for example, 300 (0x12C) is sent as 44
                    // (0x2C).
                    packet.Add((byte)m);
                    break;
            }

            Con.ExchangePacket(packet);
        }
    }

    /// <summary>
    /// Management VLAN registers, numbered 0, 1 and 2 where PgmIpVlan uses 1, 2 and 3.
    /// </summary>
    public class PgmMgmtVlan : PgmProtocol
    {
        protected int DataOffset;
        public PgmMgmtVlan(int ofst)
        {
            DataOffset = ofst;
        }

        /// <summary>
        /// Here the reply echoes the register at index 1, so the data starts at index 2, not at
        /// index 1 as in PgmIpVlan.
        /// </summary>
        protected override object ReadObject()
        {
            System.Collections.Generic.List<byte> packet = new System.Collections.Generic.List<byte>();
            packet.Add(0x6F);
            packet.Add((byte)DataOffset);

            Con.ExchangePacket(packet);

            switch (DataOffset)
            {
                case 0:
                    // Only exactly 1 counts as true, unlike PgmIpVlan, which accepts any nonzero
                    // byte.
                    return packet[2] == 1;

                case 1:
                    // Big-endian; for example, 0x00 0x64 gives 100.
                    return (packet[2] << 8) | packet[3];

                case 2:
                    return (int)packet[2];
            }

            return null;
        }

        protected override void WriteObject(object o)
        {

            System.Collections.Generic.List<byte> packet = new System.Collections.Generic.List<byte>();

            packet.Add(0x6E);
            packet.Add((byte)DataOffset);

            // An offset other than 0, 1 or 2 sends just the command and register bytes.
            switch (DataOffset)
            {
                case 0:
                    bool b = (bool)o;
                    packet.Add((byte)((b == true) ? 1 : 0));
                    // Every write sends two data bytes, so single-byte values are followed by a
                    // zero.
                    packet.Add((byte)0);
                    break;

                case 1:
                    int id = (int)o;
                    // For example, id 4095 (0x0FFF) goes out as 0x0F then 0xFF; bits above 16 are
                    // dropped.
                    packet.Add((byte)((id >> 8) & 0xFF));
                    packet.Add((byte)((id) & 0xFF));
                    break;

                case 2:
                    int pr = (int)o;
                    packet.Add((byte)pr);
                    packet.Add((byte)0);
                    break;
            }

            Con.ExchangePacket(packet);
        }
    }

    public class PgmNetworkSNMP : PgmProtocol
    {
        protected int DataOffset;

        public PgmNetworkSNMP(int d)
        {
            DataOffset = d;
        }

        protected override object ReadObject()
        {
            int answer = 0;

            switch (DataOffset)
            {
                case 20:
                    // The second argument is passed as the default value and fixes the result type
                    // the cast expects.
                    answer = (int)Con.SnmpGetIxneren(string.Format("1.3.{0}.0", DataOffset), answer);
                    // Only 1 counts as true; true is written as 1 and false as 2, so 2 and any
                    // other value read as false.
                    return answer == 1;
                // Offsets 21 and 22 return the integer as read; any other offset except 20 skips
                // the SNMP call and returns null.
                case 21:
                case 22:
                    answer = (int)Con.SnmpGetIxneren(string.Format("1.3.{0}.0", DataOffset), answer);
                    return answer;
            }

            return null;
        }

        /// <summary>
        /// An offset other than 20, 21 or 22 sends nothing.
        /// </summary>
        protected override void WriteObject(object o)
        {
            int answer = 0;
            bool btmp;

            switch (DataOffset)
            {
                case 20:
                    btmp = (bool)o;
                    Con.SnmpSetIxneren(string.Format("1.3.{0}.0", DataOffset), (btmp == true) ? 1 : 2);
                    return;
                case 21:
                case 22:
                    // Unboxing throws InvalidCastException unless o is a boxed int.
                    answer = (int)o;
                    Con.SnmpSetIxneren(string.Format("1.3.{0}.0", DataOffset), answer);
                    return;
            }
        }
    }//PgmNetworkSNMP
}
