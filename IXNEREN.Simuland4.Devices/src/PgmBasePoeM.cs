/*
 * Reads a PoE value from the vendor SNMP subtree at "1.6.{offset}.0". Only offsets 20 and 21 yield
 * a value, and writing does nothing.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmBasePoeM : PgmProtocol
	{
		protected int DataOffset;
		protected Type DataType;

		public PgmBasePoeM(int d)
		{
			this.DataOffset = d;
		}

		protected override object ReadObject()
		{
			// The query runs for every offset, including ones the switch then turns into null.
			int per = (int)Con.SnmpGetIxneren(string.Format(
							"1.6.{0}.0",
							this.DataOffset), (int)1);
			switch (DataOffset)
			{
				case 20: // 消費電力
					// Integer division drops the remainder, so 15750 becomes 15.
					per /= 1000;
					return per;
				case 21: // 最大消費電力
					per /= 1000;
					return per;
				default:
					return null;
			}
		}

		protected override void WriteObject(object o)
		{
			switch (this.DataOffset)
			{
				default: return;
			}
		}
	}
}
