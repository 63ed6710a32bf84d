using System;

using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
        public class PgmAppR62 : IXNEREN.Simuland4.Devices.PgmProtocol
        {
            /// <summary>
            /// Chooses the setting this object handles and stays fixed after construction, so each
            /// setting of each row needs its own instance.
            /// </summary>
            protected int DataOffset;
            /// <summary>
            /// Becomes the last OID component, so Index 3 with offset 1 reads 1.8.123.11.1.5.3.
            /// </summary>
            protected int Index;

            public PgmAppR62(int idx, int d)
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
                        aenabled = (int)Con.SnmpGetIxneren(string.Format("1.8.123.11.1.5.{0}", Index), aenabled);
                        // Only a reply of 1 counts as enabled, so 2, 0 or any other value reads as
                        // false.
                        return aenabled == 1;
                    case 2: 
                        int aspeed = 0;
                        aspeed = (int)Con.SnmpGetIxneren(string.Format("1.8.123.11.1.6.{0}", Index), aspeed);
                        // The cast does not check the range, so a reply with no matching
                        // AppR62BusSpeed member comes back as an unnamed enum value.
                        return (AppR62BusSpeed)aspeed;

                    case 16: 
                        int penabled = 0;
                        penabled = (int)Con.SnmpGetIxneren(string.Format("1.8.123.16.1.5.{0}", Index), penabled);
                        return penabled == 1;
                    case 17: 
                        string pcom = "";
                        pcom = (string)Con.SnmpGetIxneren(string.Format("1.8.123.16.1.6.{0}", Index), pcom);
                        return pcom;
                    case 18: 
                        string ploc = "";
                        ploc = (string)Con.SnmpGetIxneren(string.Format("1.8.123.16.1.8.{0}", Index), ploc);
                        return ploc;
                    default: break;
                }
                return null;
            }
            protected override void WriteObject(object o) 
            {
                switch (DataOffset)
                {
                    case 1:  
                        bool aenabled = (bool)o;
                        // Enabled is written as 1 and disabled as 2, not 0, which matches the read
                        // side where only 1 is true.
                        Con.SnmpSetIxneren(string.Format("1.8.123.11.1.5.{0}", Index), (aenabled?1:2));
                        break;
                    case 2: 
                        // The raw integer is written back, which reverses the enum cast in
                        // ReadObject.
                        int aspeed = (int)o;
                        Con.SnmpSetIxneren(string.Format("1.8.123.11.1.6.{0}", Index), aspeed);
                        break;

                    case 16: 
                        bool penabled = (bool)o;
                        Con.SnmpSetIxneren(string.Format("1.8.123.16.1.5.{0}", Index), (penabled?1:2));
                        break;
                    case 17:
                        string pcom = (string)o;
                        // The string goes out unchanged, with no length or character check.
                        Con.SnmpSetIxneren(string.Format("1.8.123.16.1.6.{0}", Index), pcom);
                        break;
                    case 18:
                        string ploc = (string)o;
                        Con.SnmpSetIxneren(string.Format("1.8.123.16.1.8.{0}", Index), ploc);
                        break;
                    default: break;
                }
            }
    }
}
