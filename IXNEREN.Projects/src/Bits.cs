/*
 * Editable byte models that raise property-change notifications through a shared base, plus a
 * register field that turns its value into four big-endian bytes. Em_Bytes holds a fixed array of
 * Em_Byte items. Em_Byte4 places Val at its Lsb bit position when encoding, so the byte arrays of
 * several fields can be merged with OrBytes into one register.
 */
using IXNEREN.Share;

namespace IXNEREN.Projects
{
    /// <summary>
    /// Base class for editable bytes
    /// </summary>
    public class Em_Base : C_NotifyPropertyChanged
    {
        public Em_Base()
		{

        }


    }

	/// <summary>
	/// Class for editable bytes
	/// </summary>
	public class Em_Byte : Em_Base
    {
        #region ByteEv notified property

        public byte ByteEv
        {
            get { return _ByteEv; }
            // Raises ByteEv on every assignment, even when the value is unchanged.
            set
            {
                _ByteEv = value;
                DoPropertyChanged("ByteEv");

            }
        }
        private byte _ByteEv;
		#endregion



		public Em_Byte() : base()
		{

		}
	}

	/// <summary>
	/// Class for editable collection of bytes
	/// </summary>
	public class Em_Bytes : Em_Base
    {
        #region BytesEv notified property

        public Em_Byte[] BytesEv
        {
            get { return _BytesEv; }
            set
            {
                _BytesEv = value;
                DoPropertyChanged("BytesEv");

            }
        }
        private Em_Byte[] _BytesEv;
        #endregion

        /// <summary>
        /// Every slot gets its own Em_Byte, so the array never holds nulls. A cnt of 0 gives an
        /// empty array, and a negative cnt throws OverflowException when the array is created.
        /// </summary>
        public Em_Bytes(int cnt) : base()
        {
            Em_Byte[] n = new Em_Byte[cnt];
            for (int i = 0; i < cnt; i++) { n[i] = new Em_Byte(); }
            BytesEv = n;
        }

	}

	/// <summary>
	/// Class for editable register (int32) of part of interist
    /// It contains mask, value and shift.
	/// </summary>
	public class Em_Byte4 : Em_Base
    {
		#region MSB, LSB notified property

		public Em_Byte4(int msb, int lsb, int val) : base()
		{

			this.Msb = msb;
			this.Lsb = lsb;

			this.Val = val;

		}

		public int Msb
		{
			get { return _Msb; }
			// Msb and Lsb are set only by the constructor.
			private set
			{
				this._Msb = value;
				DoPropertyChanged("Msb");
			}
		}
		private int _Msb;

		public int Lsb
		{
			get { return _Lsb; }
			private set
			{
				this._Lsb = value;
				DoPropertyChanged("Lsb");
			}
		}
		private int _Lsb;


		public int Val
		{
			get
			{ return _Val; }
			set
			{
				_Val = value;
				DoPropertyChanged("Val");
			}
		}
		private int _Val;
		#endregion


		#region Transormationh



		/// <summary>
		/// Shifts Val left by Lsb and writes the result most significant byte first: Val 0x12 with
		/// Lsb 8 gives 0x1200, so res is {0x00, 0x00, 0x12, 0x00}. C# masks an int shift count to
		/// its low five bits, so an Lsb of 32 shifts by 0.
		/// </summary>
		public byte[] GetBytes()
		{
			byte[] res = new byte[4];
			int shifted = this.Val << this.Lsb;

			for (int i = 0; i < 4; i++) { res[3 - i] = (byte)((shifted >> (i * 8)) & 0xff); }

			return res;
		        }

        /// <summary>
        /// ORs the first four bytes of bbin into bbio in place, so both need at least four
        /// elements. For example, {0,0,0x12,0} OR {0,0,0,5} leaves bbio as {0,0,0x12,5}.
        /// </summary>
        public static void OrBytes(byte[] bbio, byte[] bbin)
        {
            for (int i = 0; i < 4; i++) { bbio[i] |= bbin[i]; }
        }
        public bool IsPartEq(byte[] bb)
		{
			return true;
		}

		#endregion
	}

}
