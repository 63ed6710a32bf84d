/*
 * Reads and writes two columns of an indexed SNMP table through Con: offset 5 is an on/off flag
 * and offset 6 is an IP address. The constructor fixes both the offset and the row index, which is
 * added as the last OID component. Any other offset reads as null and writes nothing.
 */
using System;

using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
        public class PgmAppSick : IXNEREN.Simuland4.Devices.PgmProtocol
        {
            protected int DataOffset;
            protected int Index;

            public PgmAppSick(int idx, int d)
            {
            DataOffset = d;
            Index = idx;
            }

            protected override object ReadObject() 
            {
                switch (DataOffset)
                {
                    case 5: 
                        int aenabled = 0;
                        // Any reply other than 1 reads as disabled.
                        aenabled = (int)Con.SnmpGetIxneren(string.Format("1.8.129.6.1.5.{0}", Index), aenabled);
                        return aenabled == 1;
                    case 6: 
                        IpAddr aaddr = new IpAddr();
                        // The new IpAddr passed in sets the expected type, and the result is cast
                        // back to IpAddr, so a reply of another type throws InvalidCastException.
                        aaddr = (IpAddr)Con.SnmpGetIxneren(string.Format("1.8.129.6.1.6.{0}", Index), aaddr);
                        return aaddr;

                    default: break;
                }
                return null;
            }
            protected override void WriteObject(object o) 
            {
                switch (DataOffset)
                {
                    case 5:  
                        bool aenabled = (bool)o;
                        // Encodes true as 1 and false as 2, the inverse of the check in
                        // ReadObject.
                        Con.SnmpSetIxneren(string.Format("1.8.129.6.1.5.{0}", Index), (aenabled?1:2));
                        break;
                    case 6:
                        IpAddr aaddr = (IpAddr)o;
                        // Sends the IpAddr object itself, so Con handles its conversion to the
                        // SNMP address form.
                        Con.SnmpSetIxneren(string.Format("1.8.129.6.1.6.{0}", Index), aaddr);
                        break;
                    default: break;
                }
            }
    }
}
