/*
 * Reads and writes a per-port membership mask as a MultiBools of named flags, using command 0x59
 * to fetch four 16-bit words and 0x58 to store them. PortCount lists how many ports each group
 * has, and group j fills bits 0 to PortCount[j]-1 of word j. WriteObject fetches first and changes
 * only mapped bits, so unmapped bits keep their reported values.
 */
#pragma warning disable CA1712
#pragma warning disable SYSLIB0011
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ShareIxneren;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmPortVlan6S : PgmProtocol
	{
		protected int Slot;
		protected int Port;
		protected string[] PortNames;
		protected int[] PortCount;

		public PgmPortVlan6S(int s, int p, string[] pnames, int[] pc)
		{
			this.Slot = s;
			this.Port = p;
			this.PortNames = pnames;
			this.PortCount = pc;
		}

		protected override Object ReadObject()
		{
			var pk = new List<Byte>();
			pk.Add(0x59);
			pk.Add((Byte)Slot);
			pk.Add((Byte)Port);

			Con.ExchangePacket(pk);

			var b = new MultiBools(new bool[PortNames.Length]);

			// Maps a flat index to a bit position; for example, PortCount {3,2} gives 0, 1, 2, 16,
			// 17. PortNames must not be longer than this list, or posList[i] throws.
			var posList = new List<int>();
			for (int j = 0; j < PortCount.Length; j++)
			{
				for (int k = 0; k < PortCount[j]; k++)
				{
					posList.Add(j * 16 + k);
                }
            }

			int[] val = new int[4];
			for (int i = 0; i < 4; i++)
			{
				// Reply bytes 1–8 form four big-endian words.
				val[i] = (pk[1 + i * 2] << 8) + pk[1 + i * 2 + 1];
			}

			for (int i = 0; i < b.Count; i++)
			{
				var pos = posList[i];

				b[i].Name = PortNames[i];
				// The bit is taken from word pos/16 at position pos%16, so position 17 is bit 1 of
				// word 1.
				b[i].Value = (val[pos / 16] & (1 << (pos % 16))) > 0;	
			}

			return b;
		}

		protected override void WriteObject(Object o)
		{
			var pk = new List<Byte>();
			pk.Add(0x59);
			pk.Add((Byte)Slot);
			pk.Add((Byte)Port);

			Con.ExchangePacket(pk);

			var posList = new List<int>();
			for (int j = 0; j < PortCount.Length; j++)
			{
				for (int k = 0; k < PortCount[j]; k++)
				{
					posList.Add(j * 16 + k);
				}
			}

			int[] val = new int[4];
			for (int i = 0; i < 4; i++)
			{
				val[i] = (pk[1 + i * 2] << 8) + pk[1 + i * 2 + 1];
			}

			var b = (MultiBools)o;
			// The input's count indexes posList, so it must not exceed the number of mapped
			// positions.
			for (int i = 0; i < b.Count; i++)
			{
				var pos = posList[i];
				if (b[i].Value)
				{
					val[pos / 16] |= (1 << (pos % 16));
				}
				else
				{
					val[pos / 16] &= ~(1 << (pos % 16));
				}
			}

			pk.Clear();
			// The write frame is 0x58, the slot, the port, then the four words high byte first.
			pk.Add(0x58);
			pk.Add((Byte)Slot);
			pk.Add((Byte)Port);
			for (int i = 0; i < 4; i++)
			{
				pk.Add((Byte)((val[i] >> 8) & 0xFF));
				pk.Add((Byte)((val[i]) & 0xFF));
			}

			Con.ExchangePacket(pk);
		}
	}
}
