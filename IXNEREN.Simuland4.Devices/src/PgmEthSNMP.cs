/*
 * Maps a numeric Addr code to one column of an SNMP table and reads or writes that column for row
 * Idx. ReadObject and WriteObject each hold a copy of the same Addr-to-OID mapping, so a new code
 * must go into both switches with the same OID and value kind. Codes come in groups that share an
 * OID prefix, and in the later groups the OID column is the code minus a fixed offset. Codes
 * missing from the switch read as null and are ignored on write.
 */
namespace IXNEREN.Simuland4.Devices {
    public class PgmEthSNMP: PgmProtocol {

        /// <summary>
        /// Selects both the OID and the value kind; the mapped codes are 2-4, 10-17, 26-33 and
        /// 42-47.
        /// </summary>
        protected int Addr;
        /// <summary>
        /// Row index, appended as the last OID component.
        /// </summary>
        protected int Idx;

        /// <summary>
        /// Neither value is checked here; an unmapped addr only shows up later as a null read or as
        /// a write that sends nothing.
        /// </summary>
        public PgmEthSNMP(int addr, int idx) {
            Idx = idx;
            Addr = addr;
        }

        /// <summary>
        /// The type passed to SnmpGetIxneren (an int or a fresh IpAddr) selects the value kind, and
        /// the result is cast to that same type.
        /// </summary>
        protected override object ReadObject() {
            // Codes 2-4 use prefix 1.7.2.2.2.1 with the code itself as the column: 2 and 3 are
            // ints and 4 is an IpAddr.
            switch (Addr) {
                case 2:
                    // Example: Addr 2 with Idx 5 queries "1.7.2.2.2.1.2.5"; the unboxing cast
                    // throws if the result is not a boxed int.
                    return (int) Con.SnmpGetIxneren($"1.7.2.2.2.1.2.{Idx}", 1);

                case 3:
                    return (int) Con.SnmpGetIxneren($"1.7.2.2.2.1.3.{Idx}", 1);

                case 4:
                    IpAddr ipAddr = new IpAddr();
                    return (IpAddr) Con.SnmpGetIxneren($"1.7.2.2.2.1.4.{Idx}", ipAddr);

                // Codes 10-15 use prefix 1.7.2.1.2.1 with the code as the column, and all six are
                // IpAddr values.
                case 10:
                    IpAddr ipAddr2 = new IpAddr();
                    return (IpAddr) Con.SnmpGetIxneren($"1.7.2.1.2.1.10.{Idx}", ipAddr2);

                case 11:
                    IpAddr ipAddr3 = new IpAddr();
                    return (IpAddr) Con.SnmpGetIxneren($"1.7.2.1.2.1.11.{Idx}", ipAddr3);

                case 12:
                    IpAddr ipAddr4 = new IpAddr();
                    return (IpAddr) Con.SnmpGetIxneren($"1.7.2.1.2.1.12.{Idx}", ipAddr4);

                case 13:
                    IpAddr ipAddr5 = new IpAddr();
                    return (IpAddr) Con.SnmpGetIxneren($"1.7.2.1.2.1.13.{Idx}", ipAddr5);

                case 14:
                    IpAddr ipAddr6 = new IpAddr();
                    return (IpAddr) Con.SnmpGetIxneren($"1.7.2.1.2.1.14.{Idx}", ipAddr6);

                case 15:
                    IpAddr ipAddr7 = new IpAddr();
                    return (IpAddr) Con.SnmpGetIxneren($"1.7.2.1.2.1.15.{Idx}", ipAddr7);

                // Codes 26-31 map to columns 10-15 of prefix 1.7.2.1.11.1, so the column is the
                // code minus 16; for example, code 28 with Idx 5 queries "1.7.2.1.11.1.12.5".
                case 26:
                    IpAddr ipAddr8 = new IpAddr();
                    return (IpAddr) Con.SnmpGetIxneren($"1.7.2.1.11.1.10.{Idx}", ipAddr8);

                case 27:
                    IpAddr ipAddr9 = new IpAddr();
                    return (IpAddr) Con.SnmpGetIxneren($"1.7.2.1.11.1.11.{Idx}", ipAddr9);

                case 28:
                    IpAddr ipAddr10 = new IpAddr();
                    return (IpAddr) Con.SnmpGetIxneren($"1.7.2.1.11.1.12.{Idx}", ipAddr10);

                case 29:
                    IpAddr ipAddr11 = new IpAddr();
                    return (IpAddr) Con.SnmpGetIxneren($"1.7.2.1.11.1.13.{Idx}", ipAddr11);

                case 30:
                    IpAddr ipAddr12 = new IpAddr();
                    return (IpAddr) Con.SnmpGetIxneren($"1.7.2.1.11.1.14.{Idx}", ipAddr12);

                case 31:
                    IpAddr ipAddr13 = new IpAddr();
                    return (IpAddr) Con.SnmpGetIxneren($"1.7.2.1.11.1.15.{Idx}", ipAddr13);

                // Codes 16 and 17 are the int columns 100 and 101 of the same 1.7.2.1.11.1 prefix
                // that codes 26-31 use.
                case 16:
                    return (int) Con.SnmpGetIxneren($"1.7.2.1.11.1.100.{Idx}", 1);

                case 17:
                    return (int) Con.SnmpGetIxneren($"1.7.2.1.11.1.101.{Idx}", 1);

                // Codes 42-47 map to columns 10-15 of prefix 1.7.2.1.21.1, so the column is the
                // code minus 32; for example, code 44 with Idx 2 queries "1.7.2.1.21.1.12.2".
                case 42:
                    IpAddr ipAddr14 = new IpAddr();
                    return (IpAddr) Con.SnmpGetIxneren($"1.7.2.1.21.1.10.{Idx}", ipAddr14);

                case 43:
                    IpAddr ipAddr15 = new IpAddr();
                    return (IpAddr) Con.SnmpGetIxneren($"1.7.2.1.21.1.11.{Idx}", ipAddr15);

                case 44:
                    IpAddr ipAddr16 = new IpAddr();
                    return (IpAddr) Con.SnmpGetIxneren($"1.7.2.1.21.1.12.{Idx}", ipAddr16);

                case 45:
                    IpAddr ipAddr17 = new IpAddr();
                    return (IpAddr) Con.SnmpGetIxneren($"1.7.2.1.21.1.13.{Idx}", ipAddr17);

                case 46:
                    IpAddr ipAddr18 = new IpAddr();
                    return (IpAddr) Con.SnmpGetIxneren($"1.7.2.1.21.1.14.{Idx}", ipAddr18);

                case 47:
                    IpAddr ipAddr19 = new IpAddr();
                    return (IpAddr) Con.SnmpGetIxneren($"1.7.2.1.21.1.15.{Idx}", ipAddr19);

                // Codes 32 and 33 are the int columns 100 and 101 of prefix 1.7.2.1.21.1, in the
                // same way as codes 16 and 17 in the group below.
                case 32:
                    return (int) Con.SnmpGetIxneren($"1.7.2.1.21.1.100.{Idx}", 1);

                case 33:
                    return (int) Con.SnmpGetIxneren($"1.7.2.1.21.1.101.{Idx}", 1);

                // An unmapped code yields null without any SNMP get being made.
                default:
                    return null;
            }

        }

        /// <summary>
        /// Casts o to the kind that the matching read case returns. Callers must pass a boxed int
        /// for codes 2, 3, 16, 17, 32 and 33 and an IpAddr for all others, or InvalidCastException
        /// is thrown before anything is sent.
        /// </summary>
        protected override void WriteObject(object o) {
            // Codes outside the mapped set fall through the switch, and the method returns without
            // any SNMP set.
            switch (Addr) {
                // Each case must use the same OID string as its ReadObject counterpart; otherwise
                // a value written under one code would be read back from a different column.
                case 2:
                    int num2 = (int) o;
                    Con.SnmpSetIxneren($"1.7.2.2.2.1.2.{Idx}", num2);
                    break;

                case 3:
                    int num3 = (int) o;
                    Con.SnmpSetIxneren($"1.7.2.2.2.1.3.{Idx}", num3);
                    break;

                case 4:
                    IpAddr ipAddr = (IpAddr) o;
                    Con.SnmpSetIxneren($"1.7.2.2.2.1.4.{Idx}", ipAddr);
                    break;

                case 10:
                    IpAddr ipAddr2 = (IpAddr) o;
                    Con.SnmpSetIxneren($"1.7.2.1.2.1.10.{Idx}", ipAddr2);
                    break;

                case 11:
                    IpAddr ipAddr3 = (IpAddr) o;
                    Con.SnmpSetIxneren($"1.7.2.1.2.1.11.{Idx}", ipAddr3);
                    break;

                case 12:
                    IpAddr ipAddr4 = (IpAddr) o;
                    Con.SnmpSetIxneren($"1.7.2.1.2.1.12.{Idx}", ipAddr4);
                    break;

                case 13:
                    IpAddr ipAddr5 = (IpAddr) o;
                    Con.SnmpSetIxneren($"1.7.2.1.2.1.13.{Idx}", ipAddr5);
                    break;

                case 14:
                    IpAddr ipAddr6 = (IpAddr) o;
                    Con.SnmpSetIxneren($"1.7.2.1.2.1.14.{Idx}", ipAddr6);
                    break;

                case 15:
                    IpAddr ipAddr7 = (IpAddr) o;
                    Con.SnmpSetIxneren($"1.7.2.1.2.1.15.{Idx}", ipAddr7);
                    break;

                case 26:
                    IpAddr ipAddr8 = (IpAddr) o;
                    Con.SnmpSetIxneren($"1.7.2.1.11.1.10.{Idx}", ipAddr8);
                    break;

                case 27:
                    IpAddr ipAddr9 = (IpAddr) o;
                    Con.SnmpSetIxneren($"1.7.2.1.11.1.11.{Idx}", ipAddr9);
                    break;

                case 28:
                    IpAddr ipAddr10 = (IpAddr) o;
                    Con.SnmpSetIxneren($"1.7.2.1.11.1.12.{Idx}", ipAddr10);
                    break;

                case 29:
                    IpAddr ipAddr11 = (IpAddr) o;
                    Con.SnmpSetIxneren($"1.7.2.1.11.1.13.{Idx}", ipAddr11);
                    break;

                case 30:
                    IpAddr ipAddr12 = (IpAddr) o;
                    Con.SnmpSetIxneren($"1.7.2.1.11.1.14.{Idx}", ipAddr12);
                    break;

                case 31:
                    IpAddr ipAddr13 = (IpAddr) o;
                    Con.SnmpSetIxneren($"1.7.2.1.11.1.15.{Idx}", ipAddr13);
                    break;

                // Example: code 16 with Idx 3 and o = 7 sets "1.7.2.1.11.1.100.3" to 7.
                case 16:
                    int num16 = (int) o;
                    Con.SnmpSetIxneren($"1.7.2.1.11.1.100.{Idx}", num16);
                    break;

                case 17:
                    int num17 = (int) o;
                    Con.SnmpSetIxneren($"1.7.2.1.11.1.101.{Idx}", num17);
                    break;

                case 42:
                    IpAddr ipAddr14 = (IpAddr) o;
                    Con.SnmpSetIxneren($"1.7.2.1.21.1.10.{Idx}", ipAddr14);
                    break;

                case 43:
                    IpAddr ipAddr15 = (IpAddr) o;
                    Con.SnmpSetIxneren($"1.7.2.1.21.1.11.{Idx}", ipAddr15);
                    break;

                case 44:
                    IpAddr ipAddr16 = (IpAddr) o;
                    Con.SnmpSetIxneren($"1.7.2.1.21.1.12.{Idx}", ipAddr16);
                    break;

                case 45:
                    IpAddr ipAddr17 = (IpAddr) o;
                    Con.SnmpSetIxneren($"1.7.2.1.21.1.13.{Idx}", ipAddr17);
                    break;

                case 46:
                    IpAddr ipAddr18 = (IpAddr) o;
                    Con.SnmpSetIxneren($"1.7.2.1.21.1.14.{Idx}", ipAddr18);
                    break;

                case 47:
                    IpAddr ipAddr19 = (IpAddr) o;
                    Con.SnmpSetIxneren($"1.7.2.1.21.1.15.{Idx}", ipAddr19);
                    break;

                case 32:
                    int num32 = (int) o;
                    Con.SnmpSetIxneren($"1.7.2.1.21.1.100.{Idx}", num32);
                    break;

                case 33:
                    int num33 = (int) o;
                    Con.SnmpSetIxneren($"1.7.2.1.21.1.101.{Idx}", num33);
                    break;
            }
        }
    }
}
