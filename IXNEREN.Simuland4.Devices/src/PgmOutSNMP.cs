/*
 * Maps an output's name, three state flags and a value to SNMP objects under 1.7.3.1.2.1, with
 * DataOffset as the column and Index as the row. Offsets 5, 6 and 7 are flags stored as 1 for true
 * and 2 for false, and offset 8 is an int. With compatibility on, offset 8 is stored ten times
 * larger and divided by ten when it is read.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PgmOutSNMP : PgmProtocol
    {
        protected int DataOffset;
        protected int Index;
        protected int PgmScale = 1;

        public PgmOutSNMP(int d, int i, bool PgmScaleCompatibility = false)
        {
            DataOffset = d;
            Index = i;
            if (PgmScaleCompatibility)
            {
                PgmScale = 10;
            }
        }
        protected override object ReadObject()
        {
            string str = "";
            int i = 0;

            switch (DataOffset)
            {
                case 2:
                    str = (string)Con.SnmpGetIxneren(string.Format("1.7.3.1.2.1.{0}.{1}", DataOffset, Index), str);
                    return str;
                case 5:
                case 6:
                case 7:
                    i = (int)Con.SnmpGetIxneren(string.Format("1.7.3.1.2.1.{0}.{1}", DataOffset, Index), i);
                    // Any value other than 1, including the 2 a write sends for false, reads as
                    // false.
                    return (i == 1);
                case 8:
                    i = (int)Con.SnmpGetIxneren(string.Format("1.7.3.1.2.1.{0}.{1}", DataOffset, Index), i);
                    return (i / PgmScale);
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
                    Con.SnmpSetIxneren(string.Format("1.7.3.1.2.1.{0}.{1}", DataOffset, Index), str);
                    break;
                case 5:
                case 6:
                case 7:
                    int i = (((bool)o == true) ? 1 : 2);
                    Con.SnmpSetIxneren(string.Format("1.7.3.1.2.1.{0}.{1}", DataOffset, Index), i);
                    break;
                case 8:
                    i = (int)o;
                    // With PgmScale 10, writing 12 stores 120, which reads back as 12.
                    i *= PgmScale;
                    Con.SnmpSetIxneren(string.Format("1.7.3.1.2.1.{0}.{1}", DataOffset, Index), i);
                    break;
                default:
                    break;
            }
        }
    }
}
