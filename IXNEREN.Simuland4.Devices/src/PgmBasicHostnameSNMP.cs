/*
 * Reads and writes the device hostname through Con's generic SNMP calls, as a string.
 */
using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
        public class PgmBasicHostnameSNMP : IXNEREN.Simuland4.Devices.PgmProtocol
        {
            protected override object ReadObject() 
            {
                string host = "";
                // Uses the standard SNMP sysName OID through the generic SnmpGet, not
                // SnmpGetIxneren.
                host = (string)Con.SnmpGet(string.Format(".1.3.6.1.2.1.1.5.0", new object[]{}), host);
                return host;
            }
            protected override void WriteObject(object o) 
            {
                string host = (string)o;
                // Sends the string unchanged. A non-string value fails the cast with
                // InvalidCastException.
                Con.SnmpSet(string.Format(".1.3.6.1.2.1.1.5.0", new object[]{}), host);
            }
    }
}
