/*
 * Reads and writes three columns of an indexed SNMP table through Con: an on/off flag at offset 1,
 * and integers at offsets 2 and 3, which map to columns 10 and 11. The offset and row index are
 * fixed at construction, and the index becomes the last OID component. Offsets outside 1 to 3 read
 * as null and write nothing.
 */
using System;

using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
        public class PgmAppVAlert : IXNEREN.Simuland4.Devices.PgmProtocol
        {
            protected int DataOffset;
            protected int Index;

            public PgmAppVAlert(int idx, int d)
            {
            DataOffset = d;
            Index = idx;
            }

            protected override object ReadObject() 
            {
                switch (DataOffset)
                {
                    case 1: 
                        int aenabled = 0;
                        aenabled = (int)Con.SnmpGetIxneren(string.Format("1.8.124.11.1.5.{0}", Index), aenabled);
                        // Only 1 counts as enabled, so 2 or any other reply reads as false.
                        return aenabled == 1;
                    case 2: 
                        int num = 0;
                        // Offset 2 maps to column 10, not 2, so offsets do not match column
                        // numbers here.
                        num = (int)Con.SnmpGetIxneren(string.Format("1.8.124.11.1.10.{0}", Index), num);
                        return num;
                    case 3:
                        int pnum = 0;
                        // Offset 3 maps to column 11.
                        pnum = (int)Con.SnmpGetIxneren(string.Format("1.8.124.11.1.11.{0}", Index), pnum);
                        return pnum;
                    default: break;
                }
                return null;
            }
            protected override void WriteObject(object o) 
            {
                switch (DataOffset)
                {
                    case 1:  
                        {
                            bool aenabled = (bool)o;
                            // Writes 1 for enabled and 2 for disabled.
                            Con.SnmpSetIxneren(string.Format("1.8.124.11.1.5.{0}", Index), (aenabled?1:2));
                        }
                        break;
                    case 2: 
                        int num = (int)o;
                        // The integer is sent unchanged, with no range check.
                        Con.SnmpSetIxneren(string.Format("1.8.124.11.1.10.{0}", Index), num);
                        break;
                    case 3:
                        int pnum = (int)o;
                        Con.SnmpSetIxneren(string.Format("1.8.124.11.1.11.{0}", Index), pnum);
                        break;
                    default: break;
                }
            }
    }
}
