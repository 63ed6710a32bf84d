/*
 * Reads a PoE version number from reply byte 1 of request (0x51, 5, 0).
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmPoeVersion : PgmProtocol
	{
		/// <summary>
		/// データ読込
		/// </summary>
		protected override object ReadObject()
		{
			List<byte> v = new List<byte>();
			v.Add(0x51);
			v.Add((byte)5);
			v.Add((byte)0);
			Con.ExchangePacket(v);
			return (int)v[0x01];
		}
	}
}
