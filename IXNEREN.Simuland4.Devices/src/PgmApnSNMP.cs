/*
 * Reads and writes one field of an indexed SNMP table row. DataOffset picks the column and Index
 * the row, and both end up in the OID 1.7.6.3.1.1.1.{DataOffset}.{Index}. Each offset has a fixed
 * value kind: int, string or IpAddr.
 */
namespace IXNEREN.Simuland4.Devices {
    public class PgmApnSNMP: PgmProtocol {

        protected int DataOffset;
        protected int Index;

        public PgmApnSNMP(int idx, int d) {
            DataOffset = d;
            Index = idx;
        }

        protected override object ReadObject() {
            // Offset 9 can be read as an int, but WriteObject has no case for it, so writing it
            // sends nothing; any offset not listed reads as null.
            switch (DataOffset) {
                case 1:
                case 7:
                case 8:
                case 9:
                    int num = 0;
                    // Example: Index 4 with DataOffset 7 queries "1.7.6.3.1.1.1.7.4", and the
                    // unboxing cast throws if the result is not a boxed int.
                    return (int) Con.SnmpGetIxneren($"1.7.6.3.1.1.1.{DataOffset}.{Index}", num);

                case 2:
                case 5:
                case 6:
                    string inVal = "";
                    return (string) Con.SnmpGetIxneren($"1.7.6.3.1.1.1.{DataOffset}.{Index}", inVal);

                case 3:
                    IpAddr inVal2 = new IpAddr();
                    return (IpAddr) Con.SnmpGetIxneren($"1.7.6.3.1.1.1.{DataOffset}.{Index}", inVal2);

                default:
                    return null;
            }
        }

        protected override void WriteObject(object o) {
            switch (DataOffset) {
                case 1:
                case 7:
                case 8:
                    int num = (int) o;
                    Con.SnmpSetIxneren($"1.7.6.3.1.1.1.{DataOffset}.{Index}", num);
                    break;

                case 2:
                case 5:
                case 6:
                    string val = (string) o;
                    Con.SnmpSetIxneren($"1.7.6.3.1.1.1.{DataOffset}.{Index}", val);
                    break;

                case 3:
                    IpAddr val2 = (IpAddr) o;
                    Con.SnmpSetIxneren($"1.7.6.3.1.1.1.{DataOffset}.{Index}", val2);
                    break;
            }
        }
    }
}
