/*
 * Reads and writes a text of up to 16 characters for one Exp/Pin pair through a byte-packet
 * exchange. The read and write command bytes are adjacent: Addr + 1 for reads and Addr for writes.
 */
using System.Collections.Generic;
using System.Text;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmPinDescription : PgmProtocol
	{
		protected int DataOffset;
		protected int Exp;
		protected int Pin;
		protected int Addr;

		/// <summary>
		/// Without an explicit address the base value is 124, so writes send 124 and reads send
		/// 125.
		/// </summary>
		public PgmPinDescription(int ofst, int exp, int pin) : this(ofst, exp, pin, 124)
		{
		}

		public PgmPinDescription(int ofst, int exp, int pin, int addr)
		{
			this.DataOffset = ofst;
			this.Exp = exp;
			this.Pin = pin;
			this.Addr = addr;
		}

		/// <summary>
		/// データ読込
		/// </summary>
		protected override object ReadObject()
		{
			StringBuilder s = new StringBuilder();
			List<byte> v = new List<byte>();
			v.Add((byte)(this.Addr + 1));
			v.Add((byte)this.DataOffset);
			v.Add((byte)this.Exp);
			v.Add((byte)this.Pin);
			Con.ExchangePacket(v);
			// Reply bytes 1 to 16 are taken as characters until the first byte below 0x20 or equal
			// to 0xff, so zero padding ends the string.
			for (int i = 0; i < 16; i++)
			{
				int c = v[1 + i];
				if (c < 0x20 || c == 0xff)
					break;
				s.Append((char)c);
			}

			return s.ToString();
		}

		/// <summary>
		/// データ書込
		/// </summary>
		protected override void WriteObject(object o)
		{
			string str = o as string;
			List<byte> v = new List<byte>();
			v.Add((byte)this.Addr);
			v.Add((byte)this.DataOffset);
			v.Add((byte)this.Exp);
			v.Add((byte)this.Pin);
			// o must be a non-null string. Characters past 16 are dropped, shorter text is padded
			// with zeros, and each char keeps only its low byte.
			for (int i = 0; i < 16; i++)
			{
				if (i < str.Length)
					v.Add((byte)str[i]);
				else
					v.Add(0);
			}
			Con.ExchangePacket(v);
		}
	}
}
