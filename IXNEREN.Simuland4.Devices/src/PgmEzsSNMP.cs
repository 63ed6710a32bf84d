/*
 * Maps one setting, chosen by DataOffset, to an SNMP object whose identifier ends in DataOffset
 * and Index, and reads and writes it through the connection. Offset 2 is a string and offset 4 is
 * a bool stored as 1 for true. The odd offsets 103 to 117 are ints in a table under 1.7.5.3.1,
 * with 100 taken off to give the column. Any other offset reads as null.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PgmEzsSNMP : PgmProtocol
    {
        protected int DataOffset;
        protected int Index;

        public PgmEzsSNMP(int d, int i)
        {
            DataOffset = d;
            Index = i;
        }

        protected override object ReadObject()
        {
            string str = "";
            int i = 0;

            switch(DataOffset)
            {
                case 2:
                    // With index 3 the identifier is 1.7.5.2.1.2.3.
                    str = (string)Con.SnmpGetIxneren(string.Format("1.7.5.2.1.{0}.{1}",DataOffset,Index), str);
                    return str;
                case 4:
                    i = (int)Con.SnmpGetIxneren(string.Format("1.7.3.2.2.1.{0}.{1}", DataOffset, Index), i);
                    // Only the value 1 reads as true, and any other int reads as false.
                    return i==1;
                case 103:
                case 105:
                case 107:
                case 109:
                case 111:
                case 113:
                case 115:
                case 117:
                    // Offset 105 with index 2 gives column 5 and the identifier 1.7.5.3.1.5.2.
                    i = (int)Con.SnmpGetIxneren(string.Format("1.7.5.3.1.{0}.{1}", DataOffset-100, Index), i);
                    return i;

                default:
                    break;
            }

            return null;
        }
        protected override void WriteObject(object o)
        {
            switch (DataOffset)
            {
                case 2:
                    string str = (string)o;
                    Con.SnmpSetIxneren(string.Format("1.7.5.2.1.{0}.{1}", DataOffset,Index), str);
                    break;
                case 4:
                    int i1 = ((bool)o==true)?1:0;
                    Con.SnmpSetIxneren(string.Format("1.7.3.2.2.1.{0}.{1}",DataOffset,Index), i1);

                    break;
                case 103:
                case 105:
                case 107:
                case 109:
                case 111:
                case 113:
                case 115:
                case 117:
                    int i = (int)o;
                    Con.SnmpSetIxneren(string.Format("1.7.5.3.1.{0}.{1}", DataOffset - 100, Index), i);
                    break;
                // The even offsets 104 to 116 are accepted and ignored on write, as is any offset
                // not listed.
                case 104:
                case 106:
                case 108:
                case 110:
                case 112:
                case 114:
                case 116:
                    break;
            }
        }
    }
}
