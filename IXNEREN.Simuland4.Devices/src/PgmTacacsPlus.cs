/*
 * Reads and writes columns of an indexed SNMP table, with the column in Id and the row in Idx,
 * each mapped to the identifier 1.8.13.2.1.Id.Idx. The base class handles string columns 2 and 4,
 * a flag in column 3 and an integer in column 5. The derived class adds column 6, stored on the
 * device as Base32 text and converted to and from plain text. It passes every other column to the
 * base class.
 */
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmTacacsPlusSNMP : PgmIndexProtocol
    {
        public PgmTacacsPlusSNMP(int id, int idx)
            : base(id, idx)
        {
            
        }

        protected override object ReadObject()
        {
            switch (Id)
            {
                case 2:
                case 4:
                    {
                        string addr = "";
                        addr = (string)Con.SnmpGetIxneren(string.Format("1.8.13.2.1.{0}.{1}", Id, Idx), addr);
                        return addr;
                    }
                case 3:
                    {
                        int enableAlarm = 0;
                        enableAlarm = (int)(Con.SnmpGetIxneren(string.Format("1.8.13.2.1.{0}.{1}", Id, Idx), enableAlarm));
                        // Only 1 reads as true; the write side stores true as 1 and false as 2.
                        return (enableAlarm == 1);
                    }
                case 5:
                    {
                        int port = 0;
                        port = (int)(Con.SnmpGetIxneren(string.Format("1.8.13.2.1.{0}.{1}", Id, Idx), port));
                        return port;
                    }
                // Unknown columns read as null, and writes to them are ignored.
                default: return null;
            }
        }

        protected override void WriteObject(object o)
        {
            switch (Id)
            {
                case 2:
                case 4:
                    {
                        string svr = (string)o;
                        Con.SnmpSetIxneren(string.Format("1.8.13.2.1.{0}.{1}", Id, Idx), svr);
                        break;
                    }
                case 3:
                    {
                        bool enableAlarm = (bool)o;
                        Con.SnmpSetIxneren(string.Format("1.8.13.2.1.{0}.{1}", Id, Idx), (enableAlarm ? 1 : 2));
                        break;
                    }
                case 5:
                    {
                        int port = (int)o;
                        Con.SnmpSetIxneren(string.Format("1.8.13.2.1.{0}.{1}", Id, Idx), port);
                        break;
                    }

                default:
                    break;
            }
        }
    }

    public class PgmTacacsPlusV03SNMP : PgmTacacsPlusSNMP
    {
        public PgmTacacsPlusV03SNMP(int id, int idx) : base(id, idx) { }

        protected override object ReadObject()
        {
            if (Id == 6)
            {
                string addr = "";
                addr = (string)Con.SnmpGetIxneren(string.Format("1.8.13.2.1.{0}.{1}", Id, Idx), addr);
                // The device value is Base32 text, and decoding gives the plain string that
                // callers see.
                return Share.Base32Converters.Base32ToString(addr);
            }
            return base.ReadObject();
        }

        protected override void WriteObject(object o)
        {
            if (Id == 6)
            {
                string svr = (string)o;
                // Encoded before sending, so the stored value round-trips through the read above.
                Con.SnmpSetIxneren(string.Format("1.8.13.2.1.{0}.{1}", Id, Idx), Share.Base32Converters.StringToBase32(svr));
                return;
            }
            base.WriteObject(o);
        }
    }
}
