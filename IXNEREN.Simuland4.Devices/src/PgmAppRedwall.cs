/*
 * Reads and writes one of two single-instance SNMP values through Con, selected by the offset
 * passed to the constructor: offset 1 is an on/off flag and offset 4 is an integer. Any other
 * offset makes ReadObject return null and makes WriteObject do nothing.
 */
using System;

using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
        public class PgmAppRedwall : IXNEREN.Simuland4.Devices.PgmProtocol
        {
            protected int DataOffset;
            protected int Index;

            public PgmAppRedwall(int idx, int d)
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
                        // The format string has no placeholder, so this OID is fixed and every
                        // instance with this offset addresses the same value.
                        aenabled = (int)Con.SnmpGetIxneren(string.Format("1.8.126.1.0", new object[]{}), aenabled);
                        // Only 1 maps to true. A reply of 2, or any other value, reads as false.
                        return aenabled == 1;
                    case 4: 
                        int dNum = 0;
                        dNum = (int)Con.SnmpGetIxneren(string.Format("1.8.126.4.0", new object[]{}), dNum);
                        return dNum;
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
                            // Encodes true as 1 and false as 2, the same pair the read side
                            // expects.
                            if (aenabled)
                            {
                                Con.SnmpSetIxneren(string.Format("1.8.126.1.0", new object[]{}), 1);
                            }
                            else
                            {
                                Con.SnmpSetIxneren(string.Format("1.8.126.1.0", new object[]{}), 2);
                            }
                        }
                        break;
                    case 4: 
                        // Needs a boxed int. The value is passed through without a range check.
                        int dNum = (int)o;
                        Con.SnmpSetIxneren(string.Format("1.8.126.4.0", new object[]{}), dNum);
                        break;
                    default: break;
                }
            }
    }
}
