/*
 * Reads or writes one setting behind command byte 0x61, addressed by two selector bytes. Offset 1
 * is a flag and offset 2 is an IPv4 address. Reads use 0x71 and decode the reply from byte 1 on;
 * writes use 0x70 with the value appended.
 */
#pragma warning disable CA1712
#pragma warning disable SYSLIB0011
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using ShareIxneren;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmRAIp: PgmProtocol
	{
		protected int DataOffset;
		protected int DataOffset2;

		public PgmRAIp(int d, int d2)
		{
			this.DataOffset = d;
			this.DataOffset2 = d2;
		}

		protected override Object ReadObject()
		{
			var pk2 = new List<Byte>();
			pk2.Add(0x71);
			pk2.Add(0x61);
			pk2.Add((Byte)DataOffset);
			pk2.Add((Byte)DataOffset2);

			Con.ExchangePacket(pk2);

			switch(DataOffset)
			{
				case 1:
					// Any nonzero byte 1 counts as true.
					if (pk2[1] > 0) return true;
					else return false;

				case 2:
					byte[] tmp = new byte[4];
					// Reply bytes 1–4 are the address bytes, in order.
					for (int i = 0; i < 4; i++)
					{
						tmp[i] = pk2[1 + i];
					}

					return new IpAddr(tmp);

				default:
					return null;
			}
		}

		protected override void WriteObject(Object o)
		{
			var pk2 = new List<Byte>();
			pk2.Add(0x70);
			pk2.Add(0x61);
			pk2.Add((Byte)DataOffset);
			pk2.Add((Byte)DataOffset2);

			switch(DataOffset)
			{
				case 1:
					{
						int tmp = ((bool)o == true ? 1 : 0);
						pk2.Add((Byte)tmp);
						break;
					}

				case 2:
					{
						var tmp = ((IpAddr)o).AddrBytes;
						for (int i = 0; i < 4; i++)
						{
							var t = tmp[i];
							pk2.Add(t);
						}
						break;
					}

				default:
					// An offset with no case sends nothing.
					return;
			}

			// Pads the frame to eight bytes. A flag write is five bytes plus three zeros, and an
			// address write is already eight.
			while (pk2.Count < 8)
			{
				pk2.Add(0x00);
			}

			Con.ExchangePacket(pk2);
		}
	}
}
