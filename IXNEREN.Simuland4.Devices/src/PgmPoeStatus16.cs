/*
 * Reads one PoE item for one port with request (0xc3, DataOffset, port). Every item is the
 * big-endian 16-bit value in reply bytes 1 and 2, scaled according to the offset.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	/// <summary>
	/// Pylon-v4向けPoE状態取得
	/// </summary>
	public class PgmPoeStatus16 : PgmProtocol
	{
		protected int Port;
		protected int DataOffset;

		public PgmPoeStatus16(int port, int ofst)
		{
			Port = port;
			DataOffset = ofst;
		}

		/// <summary>
		/// データ読込
		/// </summary>
		protected override object ReadObject()
		{
			List<byte> v = new List<byte>();
			v.Add(0xc3);
			v.Add((byte)this.DataOffset);
			v.Add((byte)this.Port);
			Con.ExchangePacket(v);
			switch (DataOffset)
			{
				default:
					return null;
				case 0x00:
					// Any nonzero value reads as true.
					return ((v[0x01] << 8 | v[0x02])) > 0;
				case 0x04:
					return (decimal)(v[0x01] << 8 | v[0x02]) / 10m;
				case 0x05:
					return (decimal)(v[0x01] << 8 | v[0x02]) / 1000m;
				case 0x06:
					// The value is offset by 1000 and then read in tenths: raw 1250 gives 25.0 and
					// raw 600 gives -40.0.
					return ((decimal)(v[0x01] << 8 | v[0x02]) - 1000m) / 10m;
			}
		}
	}
}
