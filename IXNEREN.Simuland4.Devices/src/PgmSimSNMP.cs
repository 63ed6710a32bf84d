/*
 * Reads and writes a string at OID 1.7.6.2.{Index}.0; the write casts o to string, so a value that
 * is not a string throws before anything is sent.
 */
namespace IXNEREN.Simuland4.Devices {
    public class PgmSimSNMP: PgmProtocol {

        protected int Index;

        public PgmSimSNMP(int idx) {
            Index = idx;
        }

        protected override object ReadObject() {
            string inVal = "";
            return (string) Con.SnmpGetIxneren($"1.7.6.2.{Index}.0", inVal);
        }

        protected override void WriteObject(object o) {
            string val = (string) o;
            Con.SnmpSetIxneren($"1.7.6.2.{Index}.0", val);
        }
    }
}
