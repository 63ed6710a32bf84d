/*
 * Translates a port's VLAN mode between PortVlan6097Mode and a raw field reached through a
 * PgmRegSwitch built from Port and 8, 11, 10. Raw 0-3 map in order to Disabled, Fallback, Check
 * and Secure, and writing uses the same table in reverse.
 */
namespace IXNEREN.Simuland4.Devices
{
	public class PgmRegSwitchVlan6097Mode:PgmProtocol
	{
		//fields --------------
		protected int Port;
		//methods -------------
		public
		PgmRegSwitchVlan6097Mode( int p )
		{
			// The port number is offset by 16 before use.
			Port = p + 16;
		}

		protected override object 
		ReadObject( )
		{
			PgmRegSwitch PgmRegSwitchVlan6097ModeLo =
				new PgmRegSwitch( Port, 8, 11, 10 ); // default to Disabled

			switch ( (int)PgmRegSwitchVlan6097ModeLo.Read( Con ) ) {
				case 0:
					return PortVlan6097Mode.Disabled;
				case 1:
					return PortVlan6097Mode.Fallback;
				case 2:
					return PortVlan6097Mode.Check;
				case 3:
					return PortVlan6097Mode.Secure;
				// Any raw value outside 0-3 reads as null.
				default:
					return null;
			}
		}

		protected override void 
		WriteObject( object o )
		{
			PortVlan6097Mode p = (PortVlan6097Mode)o;
			PgmRegSwitch PgmRegSwitchVlan6097ModeLo =
				new PgmRegSwitch( Port, 8, 11, 10 ); // default to Disabled

			// An enum value missing from the switch is written as 0 (Disabled).
			int i = 0;
			switch ( p ) {
				case PortVlan6097Mode.Disabled:
					i = 0;
					break;
				case PortVlan6097Mode.Fallback:
					i = 1;
					break;
				case PortVlan6097Mode.Check:
					i = 2;
					break;
				case PortVlan6097Mode.Secure:
					i = 3;
					break;
			}//switch p
			PgmRegSwitchVlan6097ModeLo.Write( Con, i );
		}
	}//PgmRegSwitchVlan6097Mode
}
