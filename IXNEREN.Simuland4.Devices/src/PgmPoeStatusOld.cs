/*
 * Reads PoE status for one port in two exchanges. A status request (0x41, 0x1f, port) is checked
 * first, then a measurement request (0x51, 3, port) is sent and its raw values are scaled per
 * offset.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	/// <summary>
	/// Pylon-v4向けPoE状態取得
	/// </summary>
	public class PgmPoeStatusOld : PgmProtocol
	{
		protected int Port;
		protected int DataOffset;

		public PgmPoeStatusOld(int port, int ofst)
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
			v.Add(0x41);
			v.Add(0x1f);
			v.Add((byte)Port);
			Con.ExchangePacket(v);
			// If bit 0 of reply byte 2 is clear, 0 is returned for every offset and the second
			// exchange is skipped.
			if ((v[0x02] & 0x01) == 0)
				return 0m;//通電NG
			// Clearing the list keeps bytes from the first reply out of the second request.
			v.Clear();
			v.Add(0x51);
			v.Add((byte)3);
			v.Add((byte)Port);
			Con.ExchangePacket(v);
			switch (DataOffset)
			{
				default:
					return null;
				case 0x00:
					decimal dec = (decimal)(v[0x01] << 8 | v[0x02]);
					// Raw 7060 / 353 gives 20. Results above 55.0 become 0.
					dec /= 353.0m;
					if (dec > 55.0m)
						dec = 0m;
					if (dec > 66.0m)
						dec = 0m;
					return dec;
				case 0x01:
					decimal voltage = (decimal)(v[0x03] << 8 | v[0x04]);
					// Raw 3641 gives 0.1. Results above 1.0 become 0.
					voltage /= 36.41m;
					voltage /= 1000.0m;
					voltage = decimal.Round(voltage, 3);
					if (voltage > 1.0m)
						voltage = 0m;
					return voltage;
				case 0x02:
					decimal dec1 = (decimal)(v[0x05] << 8 | v[0x06]);
					// The scale is inverted: raw 17100 gives 25.0 and raw 17500 gives 0. Results
					// outside -40.0 to 70.0 become 0.
					dec1 = (17500 - dec1) / 16.0m;
					if (dec1 > 70.0m)
						dec1 = 0m;
					if (dec1 < -40.0m)
						dec1 = 0m;
					return dec1;
			}
		}
	}
}
