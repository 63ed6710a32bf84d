/*
 * Reads and writes one ring setting held in a three-byte record per slot. 0xA3 with the slot reads
 * the record, and 0xA2 with the slot and three bytes writes it. DataOffset 0 is byte 1 as a bool
 * and 1 is byte 2 as a bool. Offset 2 is byte 3 as an int, and 3 is byte 1 again as
 * RingIxnerenVersion. A write reads first and changes only the selected byte, so the other two go
 * back unchanged. Any other offset reads null and writes nothing.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	// ring protocol of version IXNEREN IO isi devices: ring state is stored, responses to ping may vary

	public class PgmRing10:PgmProtocol
	{
		//fields --------------
		protected int SlotOffset;
		protected int DataOffset;
		//methods -------------

		public PgmRing10( int slot, int d )
		{
			SlotOffset = slot;
			DataOffset = d;
		}

		protected override  object 
		ReadObject( )
		{
			List< Byte > outPaket = new List< Byte >( );
			outPaket.Add( 0xA3 );
			outPaket.Add( (byte)SlotOffset );

			Con.ExchangePacket( outPaket );

			switch ( DataOffset ) {
				case 0:
					if ( outPaket[ 1 ] > 0 )
						return true;
					else
						return false;
				case 3:
					// Shares byte 1 with offset 0, so writing either one changes what the other
					// reads.
					return (RingIxnerenVersion)outPaket[ 1 ];
				case 1:
					if ( outPaket[ 2 ] > 0 )
						return true;
					else
						return false;
				case 2:
					return (int)( outPaket[3] );
			}

			return null;
		}

		protected override  void 
		WriteObject( object o )
		{
			List< Byte > outPaket = new List< Byte >( );
			outPaket.Add( 0xA3 );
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
					// Only the low 8 bits are kept, so a delay of 300 is stored as 44.
					outPaket[ 3 ] = (byte)RingDelay;
					break;
				case 3:
					RingIxnerenVersion rmv = (RingIxnerenVersion)o;
					outPaket[ 1 ] = (byte)rmv;
					break;
				default:
					// An unknown offset returns before the write packet is sent.
					return;
			}

			List< Byte > outPaket2 = new List< Byte >( );
			outPaket2.Add( 0xA2 );
			outPaket2.Add( (byte)SlotOffset );
			// Reply bytes 1-3 are sent back, so the read reply must hold at least four bytes.
			for ( int i = 0; i < 3; i++ ) {
				outPaket2.Add( outPaket[ 1 + i ] );
			}

			Con.ExchangePacket( outPaket2 );
		}
	}
}
