/*
 * Reads and writes one ring setting in a three-byte per-slot record, using 0x43 plus the slot to
 * read and 0x42 plus the slot and three bytes to write. DataOffset 0 and 3 both use byte 1, one as
 * a bool and the other as a RingIxnerenVersion. Offset 1 is byte 2 as a bool and 2 is byte 3 as an
 * int. A write reads first, patches one byte and sends all three back. Other offsets read null and
 * write nothing.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	// ring protocol of version IXNEREN Copper, CPU V2.x devices: ring state in not stored, responses to ping may vary, only report-end-state protected.report
	public class PgmRingBb:PgmProtocol
	{
		//fields --------------
		protected int SlotOffset;
		protected int DataOffset;
		//methods -------------

		public PgmRingBb( int slot, int d )
		{
			SlotOffset = slot;
			DataOffset = d;
		}

		protected override  object 
		ReadObject( )
		{
			List< Byte > outPaket = new List< Byte >( );
			outPaket.Add( 0x43 );
			outPaket.Add( (byte)SlotOffset );

			Con.ExchangePacket( outPaket );

			switch ( DataOffset ) {
				case 0:
					if ( outPaket[ 1 ] > 0 )
						return true;
					else
						return false;
				case 1:
					if ( outPaket[ 2 ] > 0 )
						return true;
					else
						return false;
				case 2:
					return (int)( outPaket[3] );
				case 3:
					// Reads the same byte as offset 0, decoded as a version.
					return (RingIxnerenVersion)outPaket[ 1 ];
			}

			return null;
		}

		protected override  void 
		WriteObject( object o )
		{
			List< Byte > outPaket = new List< Byte >( );
			outPaket.Add( 0x43 );
			outPaket.Add( (byte)SlotOffset );
			Con.ExchangePacket( outPaket );
	
			switch ( DataOffset ) {
				case 0:
					bool bIsWaitOn = (bool)o;
					outPaket[ 1 ] = (byte)( bIsWaitOn ? 1 : 0 );
					break;
				case 1:
					bool RingSecondMasterOn = (bool)o;
					outPaket[ 2 ] = (byte)( RingSecondMasterOn ? 1 : 0 );
					break;
				case 2:
					int RingDelay = (int)o;
					// Only the low 8 bits survive, so 256 is stored as 0.
					outPaket[ 3 ] = (byte)RingDelay;
					break;
				case 3:
					RingIxnerenVersion rmv = (RingIxnerenVersion)o;
					outPaket[ 1 ] = (byte)rmv;
					break;
				default:
					// An unknown offset skips the write packet entirely.
					return;
			}

			List< Byte > outPaket2 = new List< Byte >( );
			outPaket2.Add( 0x42 );
			outPaket2.Add( (byte)SlotOffset );
			// Copies reply bytes 1-3, which the read must have returned.
			for ( int i = 0; i < 3; i++ ) {
				outPaket2.Add( outPaket[ 1 + i ] );
			}

			Con.ExchangePacket( outPaket2 );
		}
	}
}
