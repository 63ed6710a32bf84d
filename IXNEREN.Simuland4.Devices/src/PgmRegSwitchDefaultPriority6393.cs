/*
 * Reads and writes a port's default queue priority as an integer through PgmRegSwitch accessors
 * built on register address Port. A read uses only the low accessor (7, 15, 13). A write sends the
 * same integer first to that accessor and then to the high one (8, 2, 0).
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmRegSwitchDefaultPriority6393:PgmProtocol
	{
		//fields --------------
		protected int Port;
		//methods -------------
		public
		PgmRegSwitchDefaultPriority6393( int p )
		{
			// The port number is offset by 16 before use, so port 0 is addressed as 16.
			Port = p + 16;
		}

		protected override object 
		ReadObject( )
		{
			PgmRegSwitch PgmRegSwitchDefaultPriorityLo =
				new PgmRegSwitch( Port, 7, 15, 13 ); // default to Default Queue Priority
			// The high accessor is never consulted on read, so the result is whatever the low
			// field holds.
			return (int)PgmRegSwitchDefaultPriorityLo.Read( Con );
		}

		protected override void 
		WriteObject( object o )
		{
			int i = (int)o;
			PgmRegSwitch PgmRegSwitchDefaultPriorityLo =
				new PgmRegSwitch( Port, 7, 15, 13 ); // default to Default Queue Priority
			PgmRegSwitch PgmRegSwitchDefaultPriorityHi =
				new PgmRegSwitch( Port, 8,  2, 0 );
			PgmRegSwitchDefaultPriorityLo.Write( Con, i );
			PgmRegSwitchDefaultPriorityHi.Write( Con, i );
		}
	}
}
