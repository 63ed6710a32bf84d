/*
 * Translates a port's frame-size setting between PortJumbo and a raw field reached through a
 * PgmRegSwitch at address 16+Port with 8, 13, 12. Raw values 0-2 map to Normal, Jumbo2k and
 * Jumbo10k.
 */
namespace IXNEREN.Simuland4.Devices
{
	public class PgmRegSwitchJumbo:PgmProtocol
	{
		//fields --------------
		protected int Port;
		//methods -------------
		public
		PgmRegSwitchJumbo( int p )
		{
			// Unlike its sibling classes, the port is stored without offset and 16 is added at
			// each use.
			Port = p;
		}

		protected override object 
		ReadObject( )
		{
			PgmRegSwitch PgmRegSwitchJumboLo =
				new PgmRegSwitch( 16 + Port, 8, 13, 12 ); // default to use 1.5k

			switch ( (int)PgmRegSwitchJumboLo.Read( Con ) ) {
				case 0:
					return PortJumbo.Normal;
				case 1:
					return PortJumbo.Jumbo2k;
				case 2:
					return PortJumbo.Jumbo10k;
				// A raw value of 3 or more reads as null.
				default:
					return null;
			}
		}

		protected override void 
		WriteObject( object o )
		{
			PortJumbo p = (PortJumbo)o;
			PgmRegSwitch PgmRegSwitchJumboLo =
				new PgmRegSwitch( 16 + Port,8, 13, 12 );

			// An enum value not listed in the switch is written as 0, that is, Normal.
			int i = 0;
			switch ( p ) {
				case PortJumbo.Normal:
					i = 0;
					break;
				case PortJumbo.Jumbo2k:
					i = 1;
					break;
				case PortJumbo.Jumbo10k:	
					i = 2;
					break;
			}
			PgmRegSwitchJumboLo.Write( Con, i );
		}
	}
}
