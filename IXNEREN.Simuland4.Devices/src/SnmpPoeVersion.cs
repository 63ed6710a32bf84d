/*
 * Reads a PoE version from the vendor SNMP subtree at "1.6.{offset}.0": offset 0x0a as an integer
 * and 0x0b as text. Other offsets give null without a query.
 */
namespace IXNEREN.Simuland4.Devices
{
	public class SnmpPoeVersion : PgmProtocol
	{
		public SnmpPoeVersion(int d)
		{
			this.DataOffset = d;
		}

		public int DataOffset
		{
			get;
			private set;
		}

		protected override object ReadObject()
		{
			switch (this.DataOffset)
			{
				default: return null;
				case 0x0a:
					return (int)Con.SnmpGetIxneren(string.Format("1.6.{0}.0", this.DataOffset), (int)1);
				case 0x0b:
					string str = "";
					return (string)Con.SnmpGetIxneren(string.Format("1.6.{0}.0", this.DataOffset), str);
			}
		}
	}
}
