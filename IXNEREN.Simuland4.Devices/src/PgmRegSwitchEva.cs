/*
 * Reads and writes a whole 16-bit register, one bit of it, or a bit range, addressed by Address
 * and Register over Con. A read sends the three bytes 0x51, address and register. It then takes
 * the value from bytes 1 and 2 of the list after ExchangePacket, high byte first. A bit or range
 * write first does that same read and merges the new bits into the result. It then sends the five
 * bytes 0x50, address, register, high byte and low byte. The mode is picked by which of Bit and
 * BitL is non-negative, with Bit checked first.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmRegSwitchEva : PgmProtocol
	{
		//fields ------------------
		protected int Address;
		protected int Register;
		/// <summary>
		/// -1 means no single-bit access; any value from 0 upward selects bit mode and overrides
		/// the range fields.
		/// </summary>
		protected int Bit;
		protected int BitH;
		/// <summary>
		/// BitL &gt;= 0 selects range mode, BitH..BitL inclusive.
		/// </summary>
		protected int BitL;
		//methods -------------------
		public PgmRegSwitchEva( int adr, int reg )
		{
			Address = adr;
			Register = reg;
			// All three start at -1 so the two-argument constructor gives whole-register access.
			Bit = -1;
			BitH = -1;
			BitL = -1;
		}

		public PgmRegSwitchEva( int adr, int reg, int bit )
			:this( adr, reg )
		{
			Bit = bit;
		}

		public PgmRegSwitchEva( int adr, int reg, int bitH, int bitL )
			:this( adr, reg )
		{
			BitH = bitH;
			BitL = bitL;
		}

		protected override  object 
		ReadObject( )
		{
			List< Byte > outPaket = new List< Byte >( );

			outPaket.Add( 0x51 );
			outPaket.Add( (byte)Address );
			outPaket.Add( (byte)Register );

			Con.ExchangePacket( outPaket );
			
			// The reply is taken from the same list, so ExchangePacket must leave at least three
			// bytes in it; bytes 0x12, 0x34 give 0x1234.
			int v = ( outPaket[ 1 ] << 8 ) | outPaket[ 2 ];
			if ( Bit >= 0 ) {
				return GetBit( v, Bit );
			}else if ( BitL >= 0 ) {
				return GetBits( v, BitH, BitL );
			}else{
				return v;
			}
		}

		protected override  void 
		WriteObject( object o )
		{
			List< Byte > outPaket = new List< Byte >( );
			int v = 0;
			if ( Bit >= 0 ) {
				// Bitweise -> vorher Register lesen und aktuellen Wert errechnen
				outPaket.Add( 0x51 );
				outPaket.Add( (byte)Address );
				outPaket.Add( (byte)Register );

				Con.ExchangePacket( outPaket );
	
				v = ( outPaket[ 1 ] << 8 ) | outPaket[ 2 ];
				// The object must be a boxed bool here, and an int in the range branch.
				SetBit( ref v, Bit, (bool)o );
			}else if ( BitL >= 0 ) {
				outPaket.Add( 0x51 );
				outPaket.Add( (byte)Address );
				outPaket.Add( (byte)Register );

				Con.ExchangePacket( outPaket );
	
				v = ( outPaket[ 1 ] << 8 ) | outPaket[ 2 ];
				SetBits( ref v, BitH, BitL, (int)o );
			}else{
				// Whole-register writes skip the read and send the integer as given.
				v = (int)o;
			}

			// Wert schreiben
			outPaket.Clear( );
			outPaket.Add( 0x50 );
			outPaket.Add( (byte)Address );
			outPaket.Add( (byte)Register );
			// Only the low 16 bits of v are sent; higher bits are dropped.
			outPaket.Add( (byte)((v >> 8) & 0xFF) );
			outPaket.Add( (byte)( v & 0xFF ) );

			Con.ExchangePacket( outPaket );
		}

		protected int
		GetBits( int data, int bitH, int bitL )
		{
			// The mask gets bitH-bitL+1 ones: bitH 13, bitL 12 gives 0b11, so the result is (data
			// >> 12) & 3. If bitH < bitL the loop never runs and the mask is 1.
			int mask = 1;
			for ( int n = bitH-bitL; n>0; n-- ) {
				mask <<= 1;
				mask |= 1;
			}

			return (data >> bitL) & mask;
		}

		protected void
		SetBits( ref int data, int bitH, int bitL, int bits )
		{
			int old = data;
			int newbits;
			int mask = 1;
			for ( int n = bitH-bitL; n>0; n-- ) {
				mask <<= 1;
				mask |= 1;
			}
			// Shifting puts the mask over the target bits.
			mask <<= bitL;

			old &= ~mask;
			// Bits of the new value wider than the field are cut off. Example: data 0xFFFF, bitH
			// 2, bitL 0, bits 5 gives old 0xFFF8 and result 0xFFFD.
			newbits = (bits << bitL) & mask;
			newbits |= old;
			data = newbits;
		}

		protected bool
		GetBit( int data, int bitPos )
		{
			int mask = 1 << bitPos;
			if ( (data & mask) == mask )
				return true;
			else
				return false;
		}

		protected void
		SetBit( ref int data, int bitPos, bool bitValue )
		{
			// Clearing first makes the result independent of the bit's old state.
			int mask = 1 << bitPos;
			data = data & ~mask;
			if ( bitValue )
				data = data | mask;
		}
	}
}
