/*
 * Reads and writes unit settings using command byte 0x4b to read and 0x4a to write, and DataOffset
 * selects the item. Offsets 0x10 and above are per pin and add the pin byte to the request. After
 * the exchange, the value is read back from the list starting at byte 1 and decoded by offset into
 * an address, a flag, an enum or a count.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmPinEva : PgmProtocol
	{
		protected int DataOffset;
		protected int Pin;

		public PgmPinEva(int d, int p)
		{
			this.DataOffset = d;
			this.Pin = p;
		}

		/// <summary>
		/// データ読込
		/// </summary>
		protected override object ReadObject()
		{
			List<byte> v = new List<byte>();
			v.Add(0x4b);
			v.Add((byte)this.DataOffset);
			// Offsets below 0x10 apply to the whole unit, so no pin byte is sent for them.
			if (this.DataOffset >= 0x10)
				v.Add((byte)this.Pin);
			Con.ExchangePacket(v);
			switch (this.DataOffset)
			{
				default: return null;
				case 0x01:
					{
						byte[] b = new byte[4];
						for (int i = 0; i < 4; i++)
							b[i] = v[0x01 + i];
						return new IpAddr(b);
					}
				case 0x10:
				case 0x20:
					// Any nonzero byte reads as true.
					return (v[0x01] > 0);
				case 0x21:
					// Codes 0 to 4 map to the five sources, and any other code reads as null.
					switch (v[0x01])
					{
						default: return null;
						case 0x00:
							return OutputFromEva.BusTimeout;
						case 0x01:
							return OutputFromEva.LocalInput1;
						case 0x02:
							return OutputFromEva.LocalInput2;
						case 0x03:
							return OutputFromEva.RemoteInput1;
						case 0x04:
							return OutputFromEva.RemoteInput2;
					}
				case 0x22:
					// The device stores the value less one, so byte 4 reads as 5. Values 1 to 256
					// round-trip through the write below.
					return v[0x01] + 1;
				case 0x23:
					{
						byte[] b = new byte[4];
						for (int i = 0; i < 4; i++)
							b[i] = v[0x01 + i];
						return new IpAddr(b);
					}
			}
		}

		/// <summary>
		/// データ書込
		/// </summary>
		protected override void WriteObject(object o)
		{
			List<byte> v = new List<byte>();
			v.Add(0x4a);
			v.Add((byte)this.DataOffset);
			if (this.DataOffset >= 0x10)
				v.Add((byte)this.Pin);
			switch (this.DataOffset)
			{
				case 0x01:
					byte[] b = ((IpAddr)o).AddrBytes;
					for (int i = 0; i < 4; i++)
						v.Add(b[i]);
					break;
				case 0x10:
				case 0x20:
					// true is sent as 1 and false as 0, matching the nonzero test on read.
					int n = ((bool)o) ? 1 : 0;
					v.Add((byte)n);
					break;
				case 0x21:
					// A value outside the five listed members adds no byte, so the packet goes out
					// with only its header.
					switch ((OutputFromEva)o)
					{
						case OutputFromEva.BusTimeout:
							v.Add(0x00);
							break;
						case OutputFromEva.LocalInput1:
							v.Add(0x01);
							break;
						case OutputFromEva.LocalInput2:
							v.Add(0x02);
							break;
						case OutputFromEva.RemoteInput1:
							v.Add(0x03);
							break;
						case OutputFromEva.RemoteInput2:
							v.Add(0x04);
							break;
					}
					break;
				case 0x22:
					int ms = (int)o;
					// Writing 1 sends 0, and writing 256 sends 0xff.
					v.Add((byte)(ms - 1));
					break;
				case 0x23:
					byte[] b1 = ((IpAddr)o).AddrBytes;
					for (int i = 0; i < 4; i++)
						v.Add(b1[i]);
					break;
			}
			Con.ExchangePacket(v);
		}
	}
}
