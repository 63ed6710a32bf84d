/*
 * Reads the ring status for index Idx by sending 0x49 and Idx+32. It decodes reply byte 1 with the
 * same code table as the other ring status readers, and unlisted codes give Unknown.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmRingStatus16:PgmProtocol
	{
		//fields ------------------
		private int Idx;
		//methods -----------------
		public PgmRingStatus16( int idx )
		{
			Idx = idx;
		}
		protected override  object 
		ReadObject( )
		{
			List< Byte > outPaket = new List< Byte >( );
			outPaket.Add( 0x49 );
			// The index is offset by 32, so index 2 is sent as 34; results above 255 lose their
			// high bits.
			outPaket.Add( (byte)( Idx + 32 ) );

			Con.ExchangePacket( outPaket );
			int v = outPaket[ 1 ];

			switch ( v ) {
				case 75:
					return RingIxnerenState.MasterBackup;
				case 64:
					return RingIxnerenState.MasterCheck;
				case 68:
					return RingIxnerenState.MasterLoop;
				case 79:
					return RingIxnerenState.MasterFail;
				case 0:
					return RingIxnerenState.Off;
				case 43:
					return RingIxnerenState.SlaveBackup;
				case 47:
					return RingIxnerenState.SlaveFail;
				case 32:
					return RingIxnerenState.SlaveListen;
				case 34:
					return RingIxnerenState.SlaveLoop;
				default:
					return RingIxnerenState.Unknown;
			}
		}
	}
}
