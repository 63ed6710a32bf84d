/*
 * Queries the current login level by sending 0x23 and maps reply byte 3: 1 is User, 2 is Master
 * and 3 is Ixneren.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmSecurityActualLevel:PgmProtocol
	{
		//fields ------------------

		//methods -----------------
		protected override  object 
		ReadObject( )
		{
			List< Byte > outPaket = new List< Byte >( );
			outPaket.Add( 0x23 );

			Con.ExchangePacket( outPaket );
			
			LoginLevelIxnerenDevice l;
			switch ( outPaket[ 3 ] ) {
				case 0x01:
					l = LoginLevelIxnerenDevice.User;
					break;
				case 0x02:
					l = LoginLevelIxnerenDevice.Master;
					break;
				case 0x03:
					l = LoginLevelIxnerenDevice.Ixneren;
					break;
				// Any other value, including 0, is treated as Anonymous.
				default:
					l = LoginLevelIxnerenDevice.Anonymous;
					break;
			}
			return l;
		}
	}
}
