/*
 * Reads and writes an int at OID 1.7.6.5.{Index}.0, for example "1.7.6.5.3.0" for Index 3; writing
 * a value that is not an int throws InvalidCastException.
 */
namespace IXNEREN.Simuland4.Devices {
    public class PgmSmsLimitSNMP: PgmProtocol {

        protected int Index;

        public PgmSmsLimitSNMP(int idx) {
            Index = idx;
        }

        protected override object ReadObject() {
            int inVal = 0;
            return (int) Con.SnmpGetIxneren($"1.7.6.5.{Index}.0", inVal);
        }

        protected override void WriteObject(object o) {
            int val = (int) o;
            Con.SnmpSetIxneren($"1.7.6.5.{Index}.0", val);
        }
    }
}
