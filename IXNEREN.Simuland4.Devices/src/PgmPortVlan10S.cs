/*
 * Reads and writes one VLAN setting of a port, held in two 32-bit words that are fetched with
 * command 0xA9 and stored back with 0xA8. Both methods fetch the words first. WriteObject then
 * changes only the field picked by DataOffset and sends all eight bytes back, so every other bit
 * keeps the value the device reported.
 */
#pragma warning disable CA1712
#pragma warning disable SYSLIB0011
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ShareIxneren;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmPortVlan10S: PgmProtocol
	{
		/// <summary>
		/// The members carry the same numbers as the DataOffset cases 0–2.
		/// </summary>
		public enum VlanOption
		{
			forceVid = 0,
			defaultVid = 1,
			mirrorDestination = 2
		}

		protected int DataOffset;
		protected int Port;

		public PgmPortVlan10S(int p, int d)
		{
			this.Port = p;
			this.DataOffset = d;
		}

		protected override Object ReadObject()
		{
			var pk = new List<Byte>();
			pk.Add(0xA9);
			pk.Add((Byte)Port);

			Con.ExchangePacket(pk);

			int[] val = new int[2];
			for (int i = 0; i < val.Length; i++)
			{
				// Reply bytes 1–4 form word 0 and bytes 5–8 form word 1, most significant byte
				// first.
				val[i] = (pk[1 + i * 4] << 24) | (pk[2 + i * 4] << 16) | (pk[3 + i * 4] << 8) | pk[4 + i * 4];
            }

			switch(DataOffset)
			{
				case 0:
					return (val[1] & (1 << 15)) > 0;

				case 1:
					// Returns the low 12 bits of word 1, from 0 to 4095.
					return (val[1] & 0xFFF);

				case 2:
					return (val[0] & (1 << 23)) > 0;

				default:
					return null;
			}
		}

		protected override void WriteObject(object o)
		{
			var pk = new List<Byte>();
			pk.Add(0xA9);
			pk.Add((Byte)Port);

			Con.ExchangePacket(pk);

			int[] val = new int[2];
			for (int i = 0; i < val.Length; i++)
			{
				val[i] = (pk[1 + i * 4] << 24) | (pk[2 + i * 4] << 16) | (pk[3 + i * 4] << 8) | pk[4 + i * 4];
			}

			switch (DataOffset)
			{
				case 0:
					{
						bool b = (bool)o;
						val[1] &= ~(1 << 15);
						if (b) val[1] |= 1 << 15;
						break;
					}

				case 1:
					{
						int b = (int)o;
						// Only the low 12 bits are kept, so 0x1005 is stored as 5.
						val[1] &= ~(0xFFF);
						val[1] |= b & 0xFFF;
						break;
					}

				case 2:
					{
						bool b = (bool)o;
						val[0] &= ~(1 << 23);
						if (b) val[0] |= 1 << 23;
						break;
					}

			}

			pk.Clear();
			// The write frame is 0xA8, the port, then both words high byte first. An offset with
			// no case still writes the words back unchanged.
			pk.Add(0xA8);
			pk.Add((Byte)Port);
			for (int i = 0; i < val.Length; i++)
			{
				pk.Add((Byte)((val[i] >> 24) & 0xFF));
				pk.Add((Byte)((val[i] >> 16) & 0xFF));
				pk.Add((Byte)((val[i] >> 8) & 0xFF));
				pk.Add((Byte)(val[i] & 0xFF));
			}

			Con.ExchangePacket(pk);
		}
	}
}
