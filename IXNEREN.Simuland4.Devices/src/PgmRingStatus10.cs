/*
 * Reads the ring status for index Idx by sending 0xa1 and the index. It decodes reply byte 1 with
 * the same nine-code table as PgmRingStatus, so any other code gives Unknown.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmRingStatus10:PgmProtocol
	{
		//fields ------------------
		private int Idx;
		//methods -----------------
		public PgmRingStatus10( int idx )
		{
			Idx = idx;
		}
		protected override  object 
		ReadObject( )
		{
			List< Byte > outPaket = new List< Byte >( );
			outPaket.Add( 0xa1 );
			outPaket.Add( (byte)Idx );

			Con.ExchangePacket( outPaket );
			// Only the first reply byte after index 0 carries the status; any other bytes are
			// ignored.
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
