/*
 * Maps raw values 0-3 to PortVlan6097Mode in order: Disabled, Fallback, Check, Secure. Object2Int
 * reverses the mapping, and any other input throws through the base class.
 */
namespace IXNEREN.Simuland4.Devices
{
	public class PgmRegUniConverter_PortVlan6097Mode:PgmRegUniConverter
	{
		//fields --------------
		//methods -------------

		public override object
		Int2Object( int i )
		{
			switch ( i ) {
				case 0:
					return PortVlan6097Mode.Disabled;
				case 1:
					return PortVlan6097Mode.Fallback;
				case 2:
					return PortVlan6097Mode.Check;
				case 3:
					return PortVlan6097Mode.Secure;
			}

			return base.Int2Object( i );
		}

		public override int
		Object2Int( object o )
		{
			PortVlan6097Mode p = (PortVlan6097Mode)o;

			switch ( p ) {
				case PortVlan6097Mode.Disabled:
					return 0;
				case PortVlan6097Mode.Fallback:
					return 1;
				case PortVlan6097Mode.Check:
					return 2;
				case PortVlan6097Mode.Secure:
					return 3;
			}

			// Reached only for enum values outside the four listed, and then throws
			// ArgumentException.
			return base.Object2Int( o );
		}
	}
}
