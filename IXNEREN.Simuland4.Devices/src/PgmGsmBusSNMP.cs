/*
 * Reads and writes two scalar SNMP values chosen by Index. Index 3 is exposed as a bool stored as
 * 1 or 0 at "1.7.6.3.3.0", and Index 4 as a plain int at "1.7.6.3.4.0".
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PgmGsmBusSNMP : PgmProtocol
    {
        protected int Index;

        public PgmGsmBusSNMP(int idx)
        {
            this.Index = idx;
        }

        protected override object ReadObject()
        {
            int inVal = 0;
            switch (Index)
            {
                case 3:
                    inVal = (int)Con.SnmpGetIxneren($"1.7.6.3.3.0", inVal);
                    // Any stored value other than 1, such as 0 or 2, reads as false.
                    return inVal == 1;
                case 4:
                    inVal = (int)Con.SnmpGetIxneren($"1.7.6.3.4.0", inVal);
                    return inVal;
                default:
                    // Other indexes read as null and are ignored on write.
                    return null;
            }
        }

        protected override void WriteObject(object o)
        {
            switch (Index)
            {
                case 3:
                    int num1 = (bool)o ? 1 : 0;
                    Con.SnmpSetIxneren($"1.7.6.3.3.0", num1);
                    break;
                case 4:
                    int num2 = (int)o;
                    Con.SnmpSetIxneren($"1.7.6.3.4.0", num2);
                    break;
            }
        }
    }
}
