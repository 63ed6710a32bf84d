/*
 * Reads one IF-MIB ifTable counter (column 13, 14, 15, 19 or 20) for one interface index over
 * SNMP.
 */
namespace IXNEREN.Simuland4.Devices
{
	public class PgmIfTableSNMP : PgmProtocol
	{
		protected int DataOffset;
		protected int Port;

		public PgmIfTableSNMP(int ifIndex, int id)
		{
			Port = ifIndex;
			this.DataOffset = id;
		}

		protected override object ReadObject()
		{
			switch (this.DataOffset)
			{
				case 13:
				case 14:
				case 15:
				case 19:
				case 20:
					// For column 14 on ifIndex 3 the OID is "1.3.6.1.2.1.2.2.1.14.3". Any other
					// column returns -1 without querying.
					return (uint)Con.SnmpGet(
					 string.Format("1.3.6.1.2.1.2.2.1.{0}.{1}", this.DataOffset, Port),
					(uint)1);
				default:
					return -1;
			}
		}
	}
}
