/*
 * Reads or writes an ingress rate limit for a slot/port, using the same eight-word layout, rate
 * formulas and forced bits as the single-port 6097 limiter. It differs in its slot-addressed
 * commands: 0x5D to fetch and 0x5C to store. DataOffset 0 handles the rate number and 1 the enable
 * flag. Each write fetches the words first, so fields it does not touch keep their read values.
 */
#pragma warning disable CA1712
#pragma warning disable SYSLIB0011
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using ShareIxneren;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmRateIn6S : PgmProtocol
	{
		protected int DataOffset;
		protected int Slot;
		protected int Port;

		public PgmRateIn6S(int s, int p, int d)
		{
			this.Slot = s;
			this.Port = p;
			this.DataOffset = d;
		}

		protected override Object ReadObject()
		{
			var pk = new List<Byte>();

			pk.Add(0x5D);
			pk.Add((Byte)Slot);
			pk.Add((Byte)Port);
			pk.Add(0x00);

			Con.ExchangePacket(pk);

			// Reply bytes 1–16 give eight big-endian words.
			int[] value = new int[8];
			for (int i = 0; i < value.Length; i++)
			{
				int v1 = pk[1 + 2 * i];
				int v2 = pk[2 + 2 * i];
				value[i] = (v1 << 8) + v2;
			}

			int stepPir, tmpBucketSize, tmpCnt;
			bool tmpEnabled;

			stepPir = value[1] & 0xFFF;
			// The bucket takes bits 15–4 of word 3 as bits 11–0 and the low 12 bits of word 4 as
			// bits 23–12. The count is word 5 plus the low byte of word 6 as bits 23–16.
			tmpBucketSize = ((value[3] >> 4) & 0xFFF) + ((value[4] & 0xFFF) << 12);
			tmpCnt = value[5] + ((value[6] & 0xFF) << 16);

			tmpEnabled = (value[0] & 0x8000) > 0;

			switch (DataOffset)
			{
				case 0:
				{
					int result = 0;
					try
					{
						// A zero stepPir throws and is caught as 0. For example, count 16777200,
						// bucket 4277200 and step 1 give 8*12500000/1/1000 = 100000.
						result = 8 * (tmpCnt - tmpBucketSize) / stepPir / 1000;
					}
					catch
					{
						result = 0;
					}

					return result;
				}

				case 1:
					return tmpEnabled;

				default:
					return null;
			}
		}

		protected override void WriteObject(Object o)
		{
			var pk = new List<Byte>();

			pk.Add(0x5D);
			pk.Add((Byte)Slot);
			pk.Add((Byte)Port);
			pk.Add(0x00);

			Con.ExchangePacket(pk);

			int[] value = new int[8];
			for (int i = 0; i < value.Length; i++)
			{
				int v1 = pk[1 + 2 * i];
				int v2 = pk[2 + 2 * i];
				value[i] = (v1 << 8) + v2;
			}

			int stepPir, stepCir, tmpBucketSize, tmpCnt;
			bool tmpEnabled;

			stepPir = value[1] & 0xFFF;
			stepCir = value[2];
			tmpBucketSize = ((value[3] >> 4) & 0xFFF) + ((value[4] & 0xFFF) << 12);
			tmpCnt = value[5] + ((value[6] & 0xFF) << 16);

			tmpEnabled = (value[0] & 0x8000) > 0;

			switch (DataOffset)
			{
				case 0:
					{
						int bps = (int)o;
						// Every rate write resets the count to 0xFFFFF0.
						tmpCnt = 0xFFFFF0;
						// The step is 100 below 1000, 10 below 10000, and 1 below 1000000;
						// otherwise the read value is kept. A rate of 0 or less becomes 0.
						if (bps <= 0)
						{
							bps = 0;
						}
						else if (bps > 0 && bps < 1000) // 100bps
						{
							stepPir = 100;
						}
						else if (bps < 10000) // 10kbps
						{
							stepPir = 10;
						}
						else if (bps < 1000000) // 1mbps
						{
							stepPir = 1;
						} //100mbps
						// For example, 100000 gives step 1, stepCir 100000000/3906250 = 25, and
						// bucket 16777200 - 12500000 = 4277200. Above 134217 at step 1 the
						// subtraction goes negative, and Math.Max clamps it to 0.
						stepCir = (int)((long)bps * 1000 * stepPir / 3906250);
						tmpBucketSize = (int)Math.Max(0L, tmpCnt - ((long)bps * 1000 * stepPir / 8));
						break;
					}

				case 1:
					tmpEnabled = (bool)o;
					break;
			}

			value[1] &= ~0xFFF;
			value[1] |= 0xFFF & stepPir;

			value[2] = stepCir;

			value[3] &= ~0x0000FFF0;
			value[3] |= ((tmpBucketSize & 0xFFF) << 4);

			value[4] &= ~0xFFF;
			value[4] |= (tmpBucketSize >> 12) & 0xFFF;

			value[5] = tmpCnt & 0xFFFF;
			value[6] &= ~0xFF;
			value[6] |= (tmpCnt >> 16) & 0xFF;

			value[0] &= ~0x8000;
			value[0] |= tmpEnabled ? 0x8000 : 0;

			// disable cir
			value[0] &= 0x8000;
			// Word 0 keeps only the enable bit. Then bits 3–2 of word 3 are set, bits 14–11 of
			// word 6 are cleared, and word 7 is limited to 0x2078 with bits 2–0 then set.
			value[3] |= (1 << 3) | (1 << 2);
			value[6] &= ~0x7800;
			value[7] &= 0x2078;
			value[7] |= 0x7;

			pk.Clear();
			// The store frame is 0x5C, the slot, the port, 0x00, then the words high byte first.
			pk.Add(0x5C);
			pk.Add((Byte)Slot);
			pk.Add((Byte)Port);
			pk.Add(0x00);
			for (int i = 0; i < value.Length; i++)
			{
				pk.Add((Byte)((value[i] >> 8) & 0xFF));
				pk.Add((Byte)((value[i]) & 0xFF));
			}

			Con.ExchangePacket(pk);
		}
	}
}
