using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	/// <summary>
	/// Does the same as PgmRemap2, using a RemapRow with commands 0x7F for read and 0x7E for write.
	/// The difference is that the offset is sent as two bytes, high byte first, so offsets above
	/// 255 can be reached.
	/// </summary>
	public class PgmRemap2Maxi:PgmProtocol
	{
		//fields --------------
		protected int DataOffset;
		//methods -------------

		public PgmRemap2Maxi( int d )
		{
			DataOffset = d;
		}

		protected override  object 
		ReadObject( )
		{
			List< Byte > outPaket = new List< Byte >( );
			outPaket.Add( (byte)0x7F );
			// An offset of 0x0123 is sent as 0x01 and then 0x23; bits above 16 are dropped.
			outPaket.Add( (byte)( DataOffset >> 8 ) );
			outPaket.Add( (byte)DataOffset );

			Con.ExchangePacket( outPaket );

			RemapRow row = new RemapRow( );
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
			outPaket.Add( (byte)( DataOffset >> 8 ) );
			outPaket.Add( (byte)DataOffset );

			RemapRow row = (RemapRow)o;
			for ( int i = 0; i < row.RowBytes.Length; i++ ) {
				outPaket.Add( row.RowBytes[ i ] );
			}/* for i */

			Con.ExchangePacket( outPaket );
		}
	}
}
