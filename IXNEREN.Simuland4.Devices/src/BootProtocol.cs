/*
 * Two-byte boot-control packets starting with 0x30, sent through the connection's ExchangePacket;
 * only writes are implemented. For PgmBoot32 and PgmDoBoot, true sends 0x30 0x00 and false sends
 * 0x30 0xA5. PgmDoRestart sends 0x30 0xA5 for any argument.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PgmBoot32 : PgmProtocol
    {
        public PgmBoot32()
            : base()
        {
        }

        protected override void WriteObject(object o)
        {
            bool on = (bool)o;

            System.Collections.Generic.List<byte> packet = new System.Collections.Generic.List<byte>();

            packet.Add((byte)0x30);

            // Only the second byte depends on the argument: true gives 0x00, and false gives 0xA5.
            if (on == true)
            {
                packet.Add((byte)0x00);
            }
            else
            {
                packet.Add((byte)0xA5);
            }

            Con.ExchangePacket(packet);
        }
    }

    public class PgmDoBoot : PgmProtocol
    {
        public PgmDoBoot()
            : base()
        {
        }

        protected override void WriteObject(object o)
        {
            bool on = (bool)o;

            System.Collections.Generic.List<byte> packet = new System.Collections.Generic.List<byte>();

            packet.Add((byte)0x30);

            if (on == true)
            {
                packet.Add((byte)0x00);
            }
            else
            {
                packet.Add((byte)0xA5);
            }

            Con.ExchangePacket(packet);
        }
    }

    public class PgmDoRestart : PgmProtocol
    {
        public PgmDoRestart()
            : base()
        {
        }

        protected override void WriteObject(object o)
        {
            // The cast still throws InvalidCastException for a non-bool argument, even though the
            // packet does not use the value.
            bool on = (bool)o;

            System.Collections.Generic.List<byte> packet = new System.Collections.Generic.List<byte>();

            packet.Add((byte)0x30);

            packet.Add((byte)0xA5);

            Con.ExchangePacket(packet);
        }
    }
}
