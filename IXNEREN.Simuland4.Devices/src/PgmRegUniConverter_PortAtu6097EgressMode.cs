/*
 * Maps raw values 0-3 to PortAtu6097EgressMode in order: NoUnknownDa, NoMulticastDa, NoUnicastDa,
 * All. Object2Int reverses the mapping.
 */
namespace IXNEREN.Simuland4.Devices
{
	public class PgmRegUniConverter_PortAtu6097EgressMode:PgmRegUniConverter
	{
		//fields --------------
		//methods -------------

		public override object
		Int2Object( int i )
		{
			switch ( i ) {
				case 0:
					return PortAtu6097EgressMode.NoUnknownDa;
				case 1:
					return PortAtu6097EgressMode.NoMulticastDa;
				case 2:
					return PortAtu6097EgressMode.NoUnicastDa;
				case 3:
					return PortAtu6097EgressMode.All;
			}

			// Any integer outside 0-3 falls through to the base, which throws ArgumentException.
			return base.Int2Object( i );
		}

		public override int
		Object2Int( object o )
		{
			// Casting fails if o is not a PortInitialPriority-style boxed PortAtu6097EgressMode
			// value.
			PortAtu6097EgressMode p = ( PortAtu6097EgressMode )o;

			switch ( p ) {
				case PortAtu6097EgressMode.NoUnknownDa:
					return 0;
				case PortAtu6097EgressMode.NoMulticastDa:
					return 1;
				case PortAtu6097EgressMode.NoUnicastDa:
					return 2;
				case PortAtu6097EgressMode.All:
					return 3;
			}

			return base.Object2Int( o );
		}
	}//PgmRegUniConverter_PortAtu6097EgressMode
}
