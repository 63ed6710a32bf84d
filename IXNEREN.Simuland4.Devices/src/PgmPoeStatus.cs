/*
 * Reads PoE status for one port with a single request (0x51, 3, port). The reply holds three
 * big-endian 16-bit values. DataOffset only picks which pair of bytes to decode, so the same
 * request is sent for every offset.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	/// <summary>
	/// Pylon-v4向けPoE状態取得
	/// </summary>
	public class PgmPoeStatus : PgmProtocol
	{
		protected int Port;
		protected int DataOffset;

		public PgmPoeStatus(int port, int ofst)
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
			v.Add(0x51);
			v.Add((byte)3);
			v.Add((byte)Port);
			Con.ExchangePacket(v);
			switch (DataOffset)
			{
				default:
					return null;
				case 0x00:
					{
						decimal dec = (decimal)(v[0x01] << 8 | v[0x02]);
						// The raw value is in tenths, so bytes 0x01, 0x2C (300) give 30.0.
						// Readings above 66.0 are reported as 0.
						dec /= 10.0m;
						if (dec > 66.0m)
							dec = 0m;
						return dec;
					}
				case 0x01:
					{
						decimal voltage = (decimal)(v[0x03] << 8 | v[0x04]);
						// The raw value is in thousandths, kept to three decimal places.
						voltage /= 1000.0m;
						return decimal.Round(voltage, 3);
					}
				case 0x02:
					{
						decimal dec1 = (decimal)(v[0x05] << 8 | v[0x06]);
						dec1 /= 10.0m;
						// Readings outside -40.0 to 70.0 are reported as 0.
						if (dec1 > 70.0m)
							dec1 = 0m;
						if (dec1 < -40.0m)
							dec1 = 0m;
						return dec1;
					}
			}
		}
	}
}
