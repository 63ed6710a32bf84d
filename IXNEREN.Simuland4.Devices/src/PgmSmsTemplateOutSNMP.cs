/*
 * Reads and writes a string at OID 1.7.6.5.1.1.2.{Index}. Only DataOffset 2 is handled, and the
 * column in the OID is the literal 2, not DataOffset; other offsets read as null and write
 * nothing.
 */
namespace IXNEREN.Simuland4.Devices {
    public class PgmSmsTemplateOutSNMP: PgmProtocol {

        protected int DataOffset;
        protected int Index;

        public PgmSmsTemplateOutSNMP(int idx, int d) {
            DataOffset = d;
            Index = idx;
        }

        protected override object ReadObject() {
            if (DataOffset == 2) {
                string inVal = "";
                return (string) Con.SnmpGetIxneren($"1.7.6.5.1.1.2.{Index}", inVal);
            }

            return null;
        }

        protected override void WriteObject(object o) {
            if (DataOffset == 2) {
                string val = (string) o;
                Con.SnmpSetIxneren($"1.7.6.5.1.1.2.{Index}", val);
            }
        }
    }
}
