/*
 * Reads and writes an int at OID 1.5.20.{DataOffset}.0. Only offset 1 is interpreted, as a flag
 * stored as 1 for true and 2 for false.
 */
namespace IXNEREN.Simuland4.Devices {
    internal class PgmIgmpSNMP: PgmProtocol {

        protected int DataOffset;

        public PgmIgmpSNMP(int d) {
            DataOffset = d;
        }

        protected override object ReadObject() {
            int inVal = 0;
            inVal = (int) Con.SnmpGetIxneren($"1.5.20.{DataOffset}.{0}", inVal);

            if (DataOffset == 1)
                return inVal == 1;

            return null;
        }

        protected override void WriteObject(object o) {
            int num = 0;
            if (DataOffset == 1) {
                // Other offsets send 0 whatever o is, and they read as null.
                num = (bool) o ? 1 : 2;
            }

            Con.SnmpSetIxneren($"1.5.20.{DataOffset}.{0}", num);
        }
    }
}
