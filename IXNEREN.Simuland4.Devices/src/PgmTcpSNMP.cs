/*
 * Reads and writes one column of an indexed SNMP table at 1.7.6.3.2.1.1.{DataOffset}.{Index}.
 * Offsets 1, 2, 4, 6 and 10 are ints, 3 is an IpAddr and 9 is a flag. Offsets 1 and 6 can be read
 * but have no write case, so writes to them send nothing.
 */
namespace IXNEREN.Simuland4.Devices {
    public class PgmTcpSNMP: PgmProtocol {

        protected int DataOffset;
        protected int Index;

        public PgmTcpSNMP(int idx, int d) {
            DataOffset = d;
            Index = idx;
        }

        protected override object ReadObject() {
            switch (DataOffset) {
                case 1:
                case 2:
                case 4:
                case 6:
                case 10:
                    int num = 0;
                    // Example: Index 2 with offset 4 queries "1.7.6.3.2.1.1.4.2".
                    return (int) Con.SnmpGetIxneren($"1.7.6.3.2.1.1.{DataOffset}.{Index}", num);

                case 9:
                    int num2 = 0;
                    // Only a stored 1 reads as true.
                    return (int) Con.SnmpGetIxneren($"1.7.6.3.2.1.1.{DataOffset}.{Index}", num2) == 1;

                case 3:
                    IpAddr ipAddr = new IpAddr();
                    return (IpAddr) Con.SnmpGetIxneren($"1.7.6.3.2.1.1.{DataOffset}.{Index}", ipAddr);

                default:
                    return null;
            }
        }

        protected override void WriteObject(object o) {
            switch (DataOffset) {
                case 2:
                case 4:
                case 10:
                    int num = (int) o;
                    Con.SnmpSetIxneren($"1.7.6.3.2.1.1.{DataOffset}.{Index}", num);
                    break;

                case 9:
                    // True is stored as 1 and false as 0, which matches the read test above.
                    int num2 = (bool) o ? 1 : 0;
                    Con.SnmpSetIxneren($"1.7.6.3.2.1.1.{DataOffset}.{Index}", num2);
                    break;

                case 3:
                    IpAddr ipAddr = (IpAddr) o;
                    Con.SnmpSetIxneren($"1.7.6.3.2.1.1.{DataOffset}.{Index}", ipAddr);
                    break;
            }
        }
    }
}
