/*
 * Supplies PgmRegUni with a port register over Con, addressed by Index and Register. A read sends
 * 0xC1, the index and the register. It then returns bytes 1 and 2 of the list after ExchangePacket
 * as a big-endian 16-bit value. A write sends 0xC0, the index, the register, the high byte and the
 * low byte. The constructors mirror the base access modes and add the index.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmRegUniSwitchPort:PgmRegUni
	{
		//fields ---------------------
		protected int Index;
		//methods --------------------

		public
		PgmRegUniSwitchPort( int idx, int reg )
			:base( reg )
		{
			Index = idx;
		}

		public
		PgmRegUniSwitchPort( int idx, int reg, int bit )
			:base( reg, bit )
		{
			Index = idx;
		}

		public
		PgmRegUniSwitchPort( int idx, int reg, int bitH, int bitL )
			:base( reg, bitH, bitL )
		{
			Index = idx;
		}

		public
		PgmRegUniSwitchPort( int idx, int reg, int bitH, int bitL, PgmRegUniConverter valueConverter )
			:base( reg, bitH, bitL, valueConverter )
		{
			Index = idx;
		}
		protected override int ReadRegister()
		{
			List< Byte > outPaket = new List< Byte >( );

			outPaket.Add( (byte)0xC1 );
			outPaket.Add( (byte)Index );
			outPaket.Add( (byte)Register );

			Con.ExchangePacket( outPaket );
	
			// Reply bytes 0x01 and 0x80 give 0x0180, which is 384.
			return ( outPaket[ 1 ] << 8 ) | outPaket[ 2 ];
		}

		protected override void WriteRegister(int v)
		{
			List< Byte > outPaket = new List< Byte >( );

			outPaket.Add( (byte)0xC0 );
			outPaket.Add( (byte)Index );
			outPaket.Add( (byte)Register );
			// Only the low 16 bits of v reach the device.
			outPaket.Add( (byte)((v >> 8) & 0xFF) );
			outPaket.Add( (byte)( v & 0xFF ) );

			Con.ExchangePacket( outPaket );
		}
	}
}
