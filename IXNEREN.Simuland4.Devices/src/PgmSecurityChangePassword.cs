/*
 * Sends a new password for the given Level as 0x26, the level byte and exactly 16 password bytes.
 * Shorter passwords are padded with zero characters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmSecurityChangePassword:PgmProtocol
	{
		//fields ------------------
		private
		int Level;
		//methods -----------------

		public
		PgmSecurityChangePassword( int lev )
		{
			Level = lev;
		}

		protected override  void 
		WriteObject( object o )
		{
			string szPassword = (string)o;
			List< Byte > outPaket = new List< Byte >( );

			outPaket.Add( 0x26 );
			outPaket.Add( (byte)Level );

			// PadRight never shortens the string, so a longer password keeps its length, but the
			// loop sends only the first 16 characters.
			string szEightPassword = szPassword.PadRight( 16,'\0' );
			for ( int i = 0; i < 16; i++ ) {
				// Each character is cut to its low 8 bits, so characters above 255 are not sent
				// intact.
				outPaket.Add( (byte)(szEightPassword[ i ]) );
			}/* for */
			while ( outPaket.Count() < 18 ) {
				outPaket.Add( (byte)0 );
			}

			Con.ExchangePacket( outPaket );
		}
	}
}
