/*
 * Maps raw values to PortInitialPriority and back. On read, 4, 5 and 6 alias 0, 1 and 2, while 3
 * is Both_Mix and 7 is Both_Tag. A raw 5 therefore reads as TagOnly and is written back as 1.
 */
namespace IXNEREN.Simuland4.Devices
{
	public class PgmRegUniConverter_PortInitialPriority:PgmRegUniConverter
	{
		//fields --------------
		//methods -------------

		public override object
		Int2Object( int i )
		{
			switch ( i ) {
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
			}

			// Integers outside 0-7 reach the base and throw ArgumentException.
			return base.Int2Object( i );
		}

		public override int
		Object2Int( object o )
		{
			PortInitialPriority p = (PortInitialPriority)o;

			switch ( p ) {
				case PortInitialPriority.PortDefaults:
					return 0;
				case PortInitialPriority.TagOnly:
					return 1;
				case PortInitialPriority.IPOnly:
					return 2;
				case PortInitialPriority.Both_Mix:
					return 3;
				case PortInitialPriority.Both_Tag:
					// Both_Tag is encoded as 7, not 4, matching the read table.
					return 7;
			}

			return base.Object2Int( o );
		}
	}//PgmRegUniConverter_PortInitialPriority
}
