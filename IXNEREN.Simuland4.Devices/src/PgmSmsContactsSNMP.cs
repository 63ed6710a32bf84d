/*
 * Reads and writes one column of an indexed SNMP table at 1.7.6.4.1.1.{DataOffset}.{Index}.
 * Offsets 2 and 3 are strings, and 4 and 5 are flags stored as 1 for true and 2 for false. Other
 * offsets read as null and are ignored on write.
 */
namespace IXNEREN.Simuland4.Devices {
    public class PgmSmsContactsSNMP: PgmProtocol {

        protected int DataOffset;
        protected int Index;

        public PgmSmsContactsSNMP(int idx, int d) {
            DataOffset = d;
            Index = idx;
        }

        protected override object ReadObject() {
            switch (DataOffset) {
                case 2:
                case 3:
                    string inVal = "";
                    return (string) Con.SnmpGetIxneren($"1.7.6.4.1.1.{DataOffset}.{Index}", inVal);

                case 4:
                case 5:
                    int num = 0;
                    // Only a stored 1 gives true; for example, Index 3 with offset 4 reads
                    // "1.7.6.4.1.1.4.3".
                    return (int) Con.SnmpGetIxneren($"1.7.6.4.1.1.{DataOffset}.{Index}", num) == 1;

                default:
                    return null;
            }
        }

        protected override void WriteObject(object o) {
            switch (DataOffset) {
                case 2:
                case 3:
                    string val = (string) o;
                    Con.SnmpSetIxneren($"1.7.6.4.1.1.{DataOffset}.{Index}", val);
                    break;

                case 4:
                case 5:
                    bool b = (bool) o;
                    Con.SnmpSetIxneren($"1.7.6.4.1.1.{DataOffset}.{Index}", b ? 1 : 2);
                    break;
            }
        }
    }
}
