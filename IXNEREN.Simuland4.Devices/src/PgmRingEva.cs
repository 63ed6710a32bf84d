/*
 * Reads and writes one ring setting in a single three-byte record with no slot. 0x41 reads it and
 * 0x40 plus three bytes writes it. DataOffset 0 is byte 1 and 1 is byte 2, both as bools, and 2 is
 * byte 3 as an int. A write reads first and sends the other two bytes back unchanged.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	// ring protocol of version IXNEREN Eva (not yet), IO2 devices: ring state in not stored, responses to ping may vary, only report-end-state protected.report
	public class PgmRingEva:PgmProtocol
	{
		//fields --------------
		protected int DataOffset;
		//methods -------------

		public PgmRingEva( int d )
		{
			DataOffset = d;
		}

		protected override  object 
		ReadObject( )
		{
			List< Byte > outPaket = new List< Byte >( );
			outPaket.Add( 0x41 );
		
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
					// Offsets outside 0-2 fall past the switch and read as null.
					return (int)( outPaket[3] );
			}

			return null;
		}

		protected override  void 
		WriteObject( object o )
		{
			List< Byte > outPaket = new List< Byte >( );
			outPaket.Add( 0x41 );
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
					// The delay is truncated to its low 8 bits.
					outPaket[ 3 ] = (byte)RingDelay;
					break;
				default:
					// An unknown offset returns without sending a write.
					return;
			}

			List< Byte > outPaket2 = new List< Byte >( );
			outPaket2.Add( 0x40 );
			for ( int i = 0; i < 3; i++ ) {
				outPaket2.Add( outPaket[ 1 + i ] );
			}

			Con.ExchangePacket( outPaket2 );
		}
	}
}
