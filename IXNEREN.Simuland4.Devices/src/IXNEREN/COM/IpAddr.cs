/*
 * Holds an IPv4 address as a byte array and parses, validates, formats, increments and classifies
 * it. Parse and the default constructor create four bytes. The byte[] constructor keeps the
 * caller's array, and AddrBytes returns that same array, so changes made through it or through
 * SetNext show wherever it is referenced.
 */
using System;
using System.Text;

namespace IXNEREN.Simuland4.Devices
{
	public class IpAddr
	{
		#region [Members]
		private byte[] _addrBytes;
		#endregion

		#region [Ctor's]

		public IpAddr()
		{
			this.AddrBytes = new byte[4];
		}

		public IpAddr(byte[] addrBytes)
		{
			this.AddrBytes = addrBytes;
		}

		#endregion

		#region [Methods]

		public static IpAddr Any
		{
			get { return IpAddr.Parse("0.0.0.0"); }
		}

		public static IpAddr Parse(string s)
		{
			IpAddr ret = new IpAddr();
			string[] ss = s.Split('.');
			for(int i = 0; i < 4; i++)
			{
				// Throws when s has fewer than four dot-separated parts or a part is not a byte,
				// and ignores any parts after the fourth; IsValidString rejects both cases without
				// throwing.
				ret.AddrBytes[i] = byte.Parse(ss[i]);
			}
			return ret;
		}
		public void SetNext()
		{
			for (int i = 3; i >= 0; i--)
			{
				if (this.AddrBytes[i] >= 254)
				{
					this.AddrBytes[i] = 1;
				}
				else
				{
					this.AddrBytes[i]++;
					return;
				}
			}
		}

		/// <summary>
		/// If the string is valid ip, returns true. Instance when string contains wrong numbers 3.6.8.999 => false, also if contains character.
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public static bool IsValidString(string s)
		{
			string[] ss = s.Split('.');
			if (ss.Length != 4) return false;
			for (int i = 0; i < 4; i++)
			{
				int x;
				if (!int.TryParse(ss[i], out x))
					return false;
				if (x < 0 || x > 255) return false;
			}
			return true;
		}

		/// <summary>
		/// Compares the four bytes one by one; GetHashCode is built from the same four bytes, so
		/// equal addresses give equal hashes.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is IpAddr)
			{
				IpAddr ip_obj = (IpAddr)obj;
				for (int k = 0; k < 4; k++)
					if (ip_obj.AddrBytes[k] != this.AddrBytes[k])
						return false;
				return true;
					
			}
			else
				return false;
		}

		#endregion

		#region [Properties]
		public byte[] AddrBytes
		{
			get { return _addrBytes; }
			protected set { _addrBytes = value; }
		}
		#endregion

		#region [Overrides]
		public override string ToString()
		{
			StringBuilder ss = new StringBuilder();
			// Joins every byte in the array, not just four, so an address built from a shorter or
			// longer array prints that many parts.
			for (int i = 0; i < this.AddrBytes.Length; i++)
			{
				if (i > 0)
					ss.Append(".");
				ss.AppendFormat("{0}", this.AddrBytes[i]);
			}
			return ss.ToString();
		}
		public override int GetHashCode()
		{
			int h = 0;
			for (int k = 0; k < 4 && k < this.AddrBytes.Length; k++)
				h = (h << 8) | this.AddrBytes[k];
			return h;
		}
		#endregion

		#region [Statics]

		public static bool IsZero(IpAddr ips)
		{
			for (int i = 0; i < ips.AddrBytes.Length; i++)
			{
				if (ips.AddrBytes[i] != 0)
					return false;
			}
			return true;
		}

		public static bool IsLocal(IpAddr ips)
		{
			return ips.AddrBytes[0] == 127;
		}

		public static bool IsUnicast(IpAddr ips)
		{
			return ips.AddrBytes[0] >= 0 && ips.AddrBytes[0] <= 223;
		}

		public static bool IsMulti(IpAddr ips)
		{
			return ips.AddrBytes[0] >= 224 && ips.AddrBytes[0] <= 239;
		}


		#endregion
	}
}
