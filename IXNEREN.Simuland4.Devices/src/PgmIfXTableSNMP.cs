/*
 * Reads and writes column 18 of the IF-MIB ifXTable (ifAlias) for one interface over SNMP. Every
 * other column reads as null and writes nothing.
 */
namespace IXNEREN.Simuland4.Devices
{
	public class PgmIfXTableSNMP : PgmProtocol
	{
		protected int DataOffset;
		protected int Port;

		public PgmIfXTableSNMP(int ifIndex, int id)
		{
			Port = ifIndex;
			this.DataOffset = id;
		}

		protected override object ReadObject()
		{
			if (this.DataOffset == 18)
			{
				string str = string.Empty;
				return (string)Con.SnmpGet(
					string.Format("1.3.6.1.2.1.31.1.1.1.{0}.{1}", this.DataOffset, Port),
					str);
			}
			else
			{
				return null;
			}
		}

		protected override void WriteObject(object o)
		{
			byte[] bytes;
			if (this.DataOffset == 18)
			{
				// The string is encoded as ISO-8859-1, one byte per character, and sent as raw
				// octets.
				bytes = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes((string)o);
			}
			else return;
			Con.SnmpSet(
				string.Format("1.3.6.1.2.1.31.1.1.1.{0}.{1}", this.DataOffset, Port),
				bytes);
		}
	}
}
