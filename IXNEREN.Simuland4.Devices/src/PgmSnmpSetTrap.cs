/*
 * Reads and sets one integer over SNMP at a fixed OID as a flag. A read of 1 is true and anything
 * else is false; a write sends 1 for true and 2 for false.
 */
#pragma warning disable CA1712
#pragma warning disable SYSLIB0011
using System;
using System.Xml.Serialization;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmSnmpSetTrap: PgmProtocol
	{
		public PgmSnmpSetTrap()
		{
		}

		protected override Object ReadObject()
		{
			int val = (int)Con.SnmpGetIxneren("1.100.8.100.12.0", 1);
			if (val == 1) return true;
			else return false;
		}

		protected override void WriteObject(Object o)
		{
			int val;
			if ((bool)o) val = 1;
			else val = 2;

			Con.SnmpSetIxneren("1.100.8.100.12.0", val);
		}
	}
}
