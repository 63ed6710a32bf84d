/*
 * Sends 0x25, 0x01 and returns reply bytes 1 and 2 as a 16-bit value, low byte first.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmSecurityCountDownTime:PgmProtocol
	{
		//fields ------------------

		//methods -----------------
		protected override  object 
		ReadObject( )
		{
			List< Byte > outPaket = new List< Byte >( );
			outPaket.Add( 0x25 );
			outPaket.Add( 0x01 );

			Con.ExchangePacket( outPaket );
			
			// Bytes 0x10, 0x02 give 0x0210, which is 528.
			return ( ( outPaket[ 2 ] << 8 ) | outPaket[ 1 ] );
		}
	}
}
