/*
 * Translates a port's initial-priority setting between the PortInitialPriority enum and a raw
 * field reached through a PgmRegSwitch built from Port and 4, 6, 4. On read, raw values 4, 5 and 6
 * decode the same as 0, 1 and 2. Writing never produces 4, 5 or 6, and Both_Tag is encoded as 7.
 */
namespace IXNEREN.Simuland4.Devices
{
	public class PgmRegSwitchInitialPriority:PgmProtocol
	{
		//fields --------------
		protected int Port;
		//methods -------------
		public
		PgmRegSwitchInitialPriority( int p )
		{
			// The port number is offset by 16, so port 2 is addressed as 18.
			Port = p + 16;
		}

		protected override object 
		ReadObject( )
		{
			PgmRegSwitch PgmRegSwitchInitialPriorityLo =
				new PgmRegSwitch( Port, 4, 6, 4 ); // default to use port default

			switch ( (int)PgmRegSwitchInitialPriorityLo.Read( Con ) ) {
				case 0:
				case 4:
					return PortInitialPriority.PortDefaults;
				case 1:
				case 5:	
					return PortInitialPriority.TagOnly;
				case 2:
				case 6:
					return PortInitialPriority.IPOnly;
				case 3:
					return PortInitialPriority.Both_Mix;
				case 7:
					return PortInitialPriority.Both_Tag;
				// Any raw value outside 0-7 reads as null.
				default:
					return null;
			}
		}

		protected override void 
		WriteObject( object o )
		{
			PortInitialPriority p = (PortInitialPriority)o;
			PgmRegSwitch PgmRegSwitchInitialPriorityLo =
				new PgmRegSwitch( Port, 4, 6, 4 ); // default to use port default

			// An enum value not listed in the switch leaves i at 0, so it is written as
			// PortDefaults.
			int i = 0;
			switch ( p ) {
				case PortInitialPriority.PortDefaults:
					i = 0;
					break;
				case PortInitialPriority.TagOnly:
					i = 1;
					break;
				case PortInitialPriority.IPOnly:
					i = 2;
					break;
				case PortInitialPriority.Both_Mix:
					i = 3;
					break;
				case PortInitialPriority.Both_Tag:
					i = 7;
					break;
			}
			PgmRegSwitchInitialPriorityLo.Write( Con, i );
		}
	}
}
