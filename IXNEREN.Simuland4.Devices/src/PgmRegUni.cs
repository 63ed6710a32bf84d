/*
 * Provides whole-register, single-bit or bit-range access on top of ReadRegister and
 * WriteRegister, which a subclass must override. A read fetches the register once and extracts the
 * selected part. A bit or range write reads the register, merges the new bits in and then calls
 * WriteRegister once. When ValueConverter is set, values pass through Int2Object and Object2Int
 * instead of raw int or bool. Bit mode is checked before range mode.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	public abstract class PgmRegUni:PgmProtocol
	{
		//fields ------------------
		protected int Register;
		protected int Bit;
		protected int BitH;
		protected int BitL;
		/// <summary>
		/// Null means callers exchange raw ints, or bools in bit mode.
		/// </summary>
		protected PgmRegUniConverter ValueConverter;
		//methods -------------------

		public
		PgmRegUni( int reg )
		{
			Register = reg;
			// -1 in all three fields means whole-register access until another constructor sets
			// Bit or BitL.
			Bit = -1;
			BitH = -1;
			BitL = -1;
			ValueConverter = null;
		}

		public
		PgmRegUni( int reg, int bit ) // Bitwise access
			:this(reg)
		{
			Bit =  bit;
		}

		public
		PgmRegUni( int reg, int bitH, int bitL )// Range access
			:this(reg)
		{
			BitH = bitH;
			BitL = bitL;
		}

		public
		PgmRegUni( int reg, int bitH, int bitL, PgmRegUniConverter valueConverter ) // Range access with bit-level converter
			:this(reg)
		{
			BitH = bitH;
			BitL = bitL;
			ValueConverter = valueConverter;
		}

		protected
		virtual int ReadRegister()
		{
			// Throws unless a subclass overrides it, so a PgmRegUni cannot read or write by
			// itself.
			throw new NotImplementedException("PgmRegUni::ReadRegister");
		}

		protected
		virtual void WriteRegister(int v)
		{
			throw new NotImplementedException("PgmRegUni::WriteRegister");
		}

		protected override  object 
		ReadObject( )
		{
			int reg = ReadRegister();

			if ( ValueConverter == null ) {
				if ( Bit >= 0 ) {
					return GetBit( reg, Bit );
				}else if ( BitL >= 0 ) {
					return GetBits( reg, BitH, BitL );
				}else{
					return reg;
				}
			}else{
				if ( Bit >= 0 ) {
					// A single bit is handed to the converter as 1 or 0.
					return ValueConverter.Int2Object( GetBit( reg, Bit ) ? 1 : 0 );
				}else if ( BitL >= 0 ) {
					return ValueConverter.Int2Object( GetBits( reg, BitH, BitL ) );
				}else{
					return ValueConverter.Int2Object( reg );
				}
			}
		}

		protected override  void 
		WriteObject( object o )
		{
			int v = 0;

			if ( ValueConverter == null ) {
				if ( Bit >= 0 ) {
					// Bitweise -> vorher Register lesen und aktuellen Wert errechnen
					v = this.ReadRegister( );
					// The object must be a boxed bool; in the range branch below it must be an
					// int.
					SetBit( ref v, Bit, (bool)o );
				}else if ( BitL >= 0 ) {
					v = this.ReadRegister( );
					SetBits( ref v, BitH, BitL, (int)o );
				}else{
					v = (int)o;
				}
			}else{
				if ( Bit >= 0 ) {
					// Bitweise -> vorher Register lesen und aktuellen Wert errechnen
					v = this.ReadRegister( );
					// Any nonzero converter result sets the bit; zero clears it.
					SetBit( ref v, Bit, ValueConverter.Object2Int( o ) != 0 );
				}else if ( BitL >= 0 ) {
					v = this.ReadRegister( );
					SetBits( ref v, BitH, BitL, ValueConverter.Object2Int( o ) );
				}else{
					v = ValueConverter.Object2Int( o );
				}
			
			}
	
			// Exactly one register write happens, whichever mode is used.
			this.WriteRegister( v );
		}
	}
}
