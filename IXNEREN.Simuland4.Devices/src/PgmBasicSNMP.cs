/*
 * Reads a single int scalar from OID 1.7.6.1.{Index}.0; only the read side is overridden here.
 */
namespace IXNEREN.Simuland4.Devices {
    public class PgmBasicSNMP: PgmProtocol {

        protected int Index;

        public PgmBasicSNMP(int idx) {
            Index = idx;
        }

        protected override object ReadObject() {
            int inVal = 0;
            return (int) Con.SnmpGetIxneren($"1.7.6.1.{Index}.0", inVal);
        }
    }
}
