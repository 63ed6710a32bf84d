/*
 * Reads the PoE version text from request (0x51, 6, 0). For four-part versions starting with
 * "26.3" or "27.2", it joins the last two parts and appends a standard tag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmPoeVersionDesc : PgmProtocol
	{
		/// <summary>
		/// データ読込
		/// </summary>
		protected override object ReadObject()
		{
			StringBuilder sb = new StringBuilder();
			List<byte> v = new List<byte>();
			v.Add(0x51);
			v.Add((byte)6);
			v.Add((byte)0);
			Con.ExchangePacket(v);
			// Characters run from byte 1 up to the first zero byte, and the Count - 1 bound keeps
			// the read inside the list.
			for (int i = 0; i < v.Count - 1; i++)
			{
				if (v[0x01 + i] == 0)
					break;
				sb.Append((char)v[0x01 + i]);
			}
			var str = sb.ToString();
			var c = str.Split('.');
			if (c.Count() == 4)
			{
				if (str.StartsWith("26.3"))
				{
					str = $"{c[0]}.{c[1]}.{c[2]}{c[3]} [802.3bt]";
				}
				if (str.StartsWith("27.2"))
				{
					str = $"{c[0]}.{c[1]}.{c[2]}{c[3]} [802.3af/at/PoH]";
				}
			}
			return str;
		}
	}
}
