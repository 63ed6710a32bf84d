/*
 * Reads and writes a single string at the scalar OID 1.8.20.5.0; the string returned by the set
 * call is not used.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PgmSettingsTerminalSNMP : PgmProtocol
    {
		#region Public Methods

        protected override object ReadObject()
        {
            string baud = "";
            baud = (string)Con.SnmpGetIxneren(string.Format("1.8.20.5.0"), baud);
            return baud;
        }

        protected override void WriteObject(object o)
        {
            string str1 = (string)Con.SnmpSetIxneren(string.Format("1.8.20.5.0"), (string)o);
        }
		#endregion //Public Methods
	}
}
