/*
 * Reads and writes one field of a remap record selected by Exp and Pin, using command Addr, which
 * defaults to 0x74. A read sends Addr+1, Exp and Pin, and W picks which reply bytes to decode. A
 * write first does the same read, patches only the W field in the reply, then sends Addr, Exp, Pin
 * and reply bytes 1-5. The other fields therefore go back unchanged. Any W outside 0-5 reads as
 * null and writes nothing.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmRemap:PgmProtocol
	{
		//fields ------------------
		protected int Exp;
		protected int Pin;
		/// <summary>
		/// Picks the field: 0 is a 16-bit mask in bytes 1-2, 1 is 6 bits of byte 3, 2 is bit 0 of
		/// byte 4, 3 is bit 1 of byte 4, 4 is byte 5, and 5 is bits 1-2 of byte 4.
		/// </summary>
		protected int W;
		protected int Addr; // 0x74 (Ring I/O Remap), 0x76 (Ring I/O Remap 2)
		//methods -------------------
		public PgmRemap( int exp, int pin, int w )
			:this( exp, pin, w, 0x74 )
		{
		}

		public PgmRemap( int exp, int pin, int w, int addr )
		{
			Exp = exp;
			Pin = pin;
			W = w;
			Addr = addr;
		}

		protected override  object 
		ReadObject( )
		{
			List< Byte > outPaket = new List< Byte >( );
			// The read command is one above the write command, so the default read sends 0x75.
			outPaket.Add( (byte)(Addr+1) );
			outPaket.Add( (byte)Exp );
			outPaket.Add( (byte)Pin );

			Con.ExchangePacket( outPaket );

			switch ( W ) {
				case 0: {
					// bits[i] follows bit i of the combined value, so bits[0] is the lowest bit of
					// byte 2.
					int v = ( outPaket[ 1 ] << 8 ) | outPaket[ 2 ];
					bool[] bits = new bool[16];
					for ( int i = 0; i < 16; i++ ) {
						bits[i] = ( v & (1<<i) ) > 0;
					}
					return new MultiBools( bits );
				}// 0
				case 1: {
					bool[] bits = new bool[6];
					for ( int i = 0; i < 6; i++ ) {
						bits[i] = (outPaket[ 3 ] & (1<<i)) > 0;
					}
					return new MultiBools( bits );
				}// 1
				case 2:
					if ( (outPaket[ 4 ] & 1) > 0 )
						return true;
					else
						return false;
				case 3:
					if ( (outPaket[ 4 ] & 2) > 0 )
						return RemapRingIoMode.Or;
					else
						return RemapRingIoMode.And;
				case 4: {
					bool[] bits = new bool[8];
					for ( int i = 0; i < 8; i++ ) {
						bits[i] = (outPaket[ 5 ] & (1<<i)) > 0;
					}
					return new MultiBools( bits );
				}// 4
				case 5:
					// Byte 4 equal to 0x05 gives (0x05 >> 1) & 3 = 2, which is Override0.
					switch ( (outPaket[ 4 ] >> 1) & 0x03 ) {
						case 0x00:
							return RemapRingIo2Mode.And;
						case 0x01:
							return RemapRingIo2Mode.Or;
						case 0x02:
							return RemapRingIo2Mode.Override0;
						case 0x03:
							return RemapRingIo2Mode.Override1;
						default:
							return null;
					}
				default:
					return null;
			}// W
		}

		protected override  void 
		WriteObject( object o )
		{
			List< Byte > outPaket = new List< Byte >( );
			outPaket.Add( (byte)(Addr+1) );
			outPaket.Add( (byte)Exp );
			outPaket.Add( (byte)Pin );

			// This read supplies the current bytes that the chosen field is patched into.
			Con.ExchangePacket( outPaket );

			switch ( W ) {
				case 0: {
					MultiBools bools = (MultiBools)o;
					int v = 0;
					for ( int i = 0; i < 16; i++ ) {
						v |= (bools[ i ].Value) ? (1 << i) : 0;
					}
					// The high byte goes to index 1 and the low byte to index 2, mirroring the
					// read.
					outPaket[ 1 ] = (byte)( v >> 8 );
					outPaket[ 2 ] = (byte)( v & 0xff );
					break;
				}// 0
				case 1: {
					MultiBools bools = (MultiBools)o;
					int v = 0;
					for ( int i = 0; i < 6; i++ ) {
						v |= (bools[ i ].Value) ? (1 << i) : 0;
					}
					outPaket[ 3 ] = (byte)v;
					break;
				}// 1
				case 2:
					// Bit 0 is cleared before the new state is ORed in.
					outPaket[ 4 ] &= 0xfe;
					outPaket[ 4 ] |= (byte)(((bool)o) ? 1 : 0);
					break;
				case 3: {
					// Bit 1 is cleared, so And leaves it 0 and Or sets it.
					outPaket[ 4 ] &= 0xfd;
					RemapRingIoMode rrIoMode = (RemapRingIoMode)o;
					switch ( rrIoMode ) {
						case RemapRingIoMode.And:
							break;
						case RemapRingIoMode.Or:
							outPaket[ 4 ] |= 0x02;
							break;
					}
					break;
				}// 3
				case 4: {
					MultiBools bools = (MultiBools)o;
					int v = 0;
					for ( int i = 0; i < 8; i++ ) {
						v |= (bools[ i ].Value) ? (1 << i) : 0;
					}
					outPaket[ 5 ] = (byte)v;
					break;
				}// 4
				case 5:
					// 0xF9 clears bits 1 and 2 before the mode is set; Override1 sets both (0x06).
					outPaket[ 4 ] &= 0xF9;
					switch ( (RemapRingIo2Mode)o ) {
						case RemapRingIo2Mode.And:
							outPaket[ 4 ] |= 0x00;
							break;
						case RemapRingIo2Mode.Or:
							outPaket[ 4 ] |= 0x02;
							break;
						case RemapRingIo2Mode.Override0:
							outPaket[ 4 ] |= 0x04;
							break;
						case RemapRingIo2Mode.Override1:
							outPaket[ 4 ] |= 0x06;
							break;
					}// switch ( RemapRingIo2Mode )
					break;
				default:
					// An unknown W returns before any write packet is sent.
					return;
			}// switch ( W )

			List< Byte > outPaket2 = new List< Byte >( );
			outPaket2.Add( (byte)Addr );
			outPaket2.Add( (byte)Exp );
			outPaket2.Add( (byte)Pin );
			// Reply bytes 1-5 are copied, so the read reply must hold at least six bytes.
			for ( int i = 0; i < 5; i++ ) {
				outPaket2.Add( outPaket[ 1 + i ] );
			}/* for -- */

			Con.ExchangePacket( outPaket2 );
		}
	}
}
