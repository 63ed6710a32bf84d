/*
 * Maps two boolean port flags, chosen by DataOffset 2 or 3, onto SNMP integers at OID
 * 1.100.5.30.1.{DataOffset}.{Port}; any other offset reads as null and ignores writes.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PgmPortAuthTrap : PgmProtocol
    {
        protected int DataOffset;
        protected int Port;

        public PgmPortAuthTrap(int p, int dataOffset)
        {
            Port = p;
            DataOffset = dataOffset;
        }

        protected override object ReadObject()
        {
            switch (DataOffset)
            {
                case 2:
                case 3:
                    // Only a returned 1 counts as true; for example, DataOffset 3 on port 7
                    // queries 1.100.5.30.1.3.7.
                    return (int)Con.SnmpGetIxneren(string.Format("1.100.5.30.1.{0}.{1}", DataOffset, Port), 1) == 1;
            }
            return null;
        }

        protected override void WriteObject(object o)
        {
            int v;

            switch (DataOffset)
            {
                case 2:
                case 3:
                    // True is written as 1 and false as 2.
                    v = (bool)o ? 1 : 2;
                    break;
                default:
                    return;
            }
            Con.SnmpSetIxneren(string.Format("1.100.5.30.1.{0}.{1}", DataOffset, Port), v);
        }
    }
}
