/*
 * Reads and writes a string at OID 1.7.6.5.1.1.2.{Index}, the same OID that PgmSmsTemplateOutSNMP
 * uses. Only DataOffset 2 is handled; other offsets read as null and write nothing.
 */
namespace IXNEREN.Simuland4.Devices {
    public class PgmSmsTemplateSNMP: PgmProtocol {

        protected int DataOffset;
        protected int Index;

        public PgmSmsTemplateSNMP(int idx, int d) {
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
