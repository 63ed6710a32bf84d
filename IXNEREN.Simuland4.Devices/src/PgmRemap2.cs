/*
 * Reads and writes a whole RemapRow at DataOffset. A read sends 0x7F with the offset and fills
 * RowBytes from reply index 1 onward. A write sends 0x7E, the offset and every byte of the row.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmRemap2:PgmProtocol
	{
		//fields --------------
		protected int DataOffset;
		//methods -------------

		public PgmRemap2( int d )
		{
			DataOffset = d;
		}

		protected override  object 
		ReadObject( )
		{
			List< Byte > outPaket = new List< Byte >( );
			outPaket.Add( (byte)0x7F );
			// Only the low 8 bits of the offset are sent.
			outPaket.Add( (byte)DataOffset );

			Con.ExchangePacket( outPaket );

			RemapRow row = new RemapRow( );
			// The row length set by RemapRow decides how many reply bytes are copied.
			for ( int i = 0; i < row.RowBytes.Length; i++ ) {
				row.RowBytes[ i ] = outPaket[ 1 + i ];
			}/* for i */

			return row;
		}

		protected override  void 
		WriteObject( object o )
		{
			List< Byte > outPaket = new List< Byte >( );
			outPaket.Add( (byte)0x7E );
			outPaket.Add( (byte)DataOffset );

			RemapRow row = (RemapRow)o;
			for ( int i = 0; i < row.RowBytes.Length; i++ ) {
				outPaket.Add( row.RowBytes[ i ] );
			}/* for i */

			Con.ExchangePacket( outPaket );
		}
	}
}
