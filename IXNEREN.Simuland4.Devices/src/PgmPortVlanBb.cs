/*
 * Reads and writes a per-port membership mask as named flags, packing each group eight bits per
 * reply byte rather than sixteen per word. ReadObject fetches with 0x59 and maps each name to one
 * bit. WriteObject fetches the same way, edits the mapped bits inside the reply list itself, and
 * resends that list as a 0x58 frame.
 */
#pragma warning disable CA1712
#pragma warning disable SYSLIB0011
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ShareIxneren;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmPortVlanBb : PgmProtocol
	{
		protected int Slot;
		protected int Port;
		protected string[] PortNames;
		protected int[] PortCount;

		public PgmPortVlanBb(int s, int p, string[] pnames, int[] pc)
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

			var posList = new List<int>();
			for (int j = 0; j < PortCount.Length; j++)
			{
				for (int k = 0; k < PortCount[j]; k++)
				{
					// Group j starts at bit j*8. For example, PortCount {3,2} gives 0, 1, 2, 8, 9,
					// which are bits 0–2 of byte 1 and bits 0–1 of byte 2.
					posList.Add(j * 8 + k);
				}
			}

			for (int i = 0; i < b.Count; i++)
			{
				var pos = posList[i];
				b[i].Name = PortNames[i];
				b[i].Value = (pk[1 + pos / 8] & (1 << (pos % 8))) > 0;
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
					posList.Add(j * 8 + k);
				}
			}

			var b = (MultiBools)o;
			for (int i = 0; i < b.Count; i++)
			{
				var pos = posList[i];
				if (b[i].Value)
				{
					// Bits are edited in place in the reply, so unmapped bits keep the values that
					// were read.
					pk[1 + pos / 8] |= (byte)(1 << (pos % 8));
				}
				else
				{
					pk[1 + pos / 8] &= (byte)~(1 << (pos % 8));
				}
			}

			// Byte 0 becomes the write command, and the slot and port are inserted after it,
			// shifting the edited mask bytes to index 3 onward.
			pk[0] = 0x58;
			pk.Insert(1, (Byte)Slot);
			pk.Insert(2, (Byte)Port);

			Con.ExchangePacket(pk);
		}
	}
}
