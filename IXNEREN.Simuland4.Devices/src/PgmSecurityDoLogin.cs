/*
 * Triggers a login by sending 0x22, 0x01. The written object is ignored.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmSecurityDoLogin:PgmProtocol
	{
		//fields ------------------

		//methods -----------------
		protected override  void 
		WriteObject( object o )
		{
			List< Byte > outPaket = new List< Byte >( );

			outPaket.Add( 0x22 );
			outPaket.Add( 0x01 );//do login

			Con.ExchangePacket( outPaket );
		}
	}
}
