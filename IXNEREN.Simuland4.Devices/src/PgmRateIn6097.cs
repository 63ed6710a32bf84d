/*
 * Reads or writes an ingress rate limit for a port, held in eight 16-bit words fetched with 0x45
 * and stored with 0x44. W picks whether the rate number or the enable flag is handled. A write
 * fetches the words, recomputes the rate fields or the enable bit, forces fixed bits, and sends
 * all eight words back.
 */
#pragma warning disable CA1712
#pragma warning disable SYSLIB0011
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ShareIxneren;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmRateIn6097 : PgmProtocol
	{
		protected int W; // 0 for pir, 1 for enable
		protected int Port;

		public PgmRateIn6097(int p, int w)
		{
			this.Port = p;
			this.W = w;
		}

		protected override Object ReadObject()
		{
			var pk = new List<Byte>();
			pk.Add(0x45);
			pk.Add((Byte)Port);
			pk.Add(0x00);

			Con.ExchangePacket(pk);

			// Reply bytes 1–16 form eight big-endian words.
			int[] val = new int[8];
			for (int i = 0; i < val.Length; i++)
			{
				int v1 = pk[1 + 2 * i];
				int v2 = pk[2 + 2 * i];
				val[i] = (v1 << 8) + v2;
			}

			int stepPir, tmpBucketSize, tmpCnt;
			bool tmpEnabled;

			stepPir = val[1] & 0xFFF;
            // Bucket size is 24 bits: bits 15–4 of word 3 supply its low 12 bits and the low 12
            // bits of word 4 its high 12. The count is word 5 plus the low byte of word 6 as bits
            // 23–16.
            tmpBucketSize = ((val[3] >> 4) & 0xFFF) + ((val[4] & 0xFFF) << 12);
			tmpCnt = val[5] + ((val[6] & 0xFF) << 16);

			tmpEnabled = (val[0] & 0x8000) > 0;

			switch (W)
			{
                case 0:
                    {
                        int result = 0;
                        try
                        {
                            // The rate comes from the gap between count and bucket. A zero stepPir
                            // throws, which is caught and reported as 0. For example, count
                            // 16777200, bucket 10527200 and stepPir 10 give 8*6250000/10/1000 =
                            // 5000.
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
			pk.Add(0x45);
			pk.Add((Byte)Port);
			pk.Add(0x00);

			Con.ExchangePacket(pk);

			int[] val = new int[8];
			for (int i = 0; i < val.Length; i++)
			{
				int v1 = pk[1 + 2 * i];
				int v2 = pk[2 + 2 * i];
				val[i] = (v1 << 8) + v2;
			}

			int stepPir, stepCir, tmpBucketSize, tmpCnt;
			bool tmpEnabled;

			stepPir = val[1] & 0xFFF;
			stepCir = val[2];
			tmpBucketSize = ((val[3] >> 4) & 0xFFF) + ((val[4] & 0xFFF) << 12);
			tmpCnt = val[5] + ((val[6] & 0xFF) << 16);

			tmpEnabled = (val[0] & 0x8000) > 0;

			switch (W)
			{
				case 0:
					{
						int bps = (int)o;
						// Each rate write resets the count to 0xFFFFF0, so the bucket alone
						// encodes the rate.
						tmpCnt = 0xFFFFF0;
						// The step is 100 below 1000, 10 below 10000, and 1 below 1000000; larger
						// rates keep the step read from the device. A rate of 0 or less keeps the
						// step and yields bucket = count.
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
						// For example, 5000 gives step 10, stepCir 50000000/3906250 = 12, and
						// bucket 16777200 - 6250000 = 10527200. Rates large enough to exceed the
						// count clamp the bucket to 0.
						stepCir = (int)((long)bps * 1000 * stepPir / 3906250);
						tmpBucketSize = (int)Math.Max(0L, tmpCnt - ((long)bps * 1000 * stepPir / 8));
						break;
					}

				case 1:
					tmpEnabled = (bool)o;
					break;
			}

			// Fields are written back with the same bit layout they were decoded from.
			val[1] &= ~0xFFF;
			val[1] |= 0xFFF & stepPir;

			val[2] = stepCir;

			val[3] &= ~0x0000FFF0;
			val[3] |= ((tmpBucketSize & 0xFFF) << 4);

			val[4] &= ~0xFFF;
			val[4] |= (tmpBucketSize >> 12) & 0xFFF;

			val[5] = tmpCnt & 0xFFFF;
			val[6] &= ~0xFF;
			val[6] |= (tmpCnt >> 16) & 0xFF;

			val[0] &= ~0x8000;
			val[0] |= tmpEnabled ? 0x8000 : 0;

			// disable cir
			val[0] &= 0x8000;
			// After word 0 is reduced to its enable bit, bits 3 and 2 of word 3 are set, bits
			// 14–11 of word 6 are cleared, and word 7 is reduced to the bits in 0x2078 with its
			// bits 2–0 then set.
			val[3] |= (1 << 3) | (1 << 2);
			val[6] &= ~0x7800;
			val[7] &= 0x2078;
			val[7] |= 0x7;

			pk.Clear();
			// The write frame is 0x44, the port, 0x00, then the eight words high byte first.
			pk.Add(0x44);
			pk.Add((Byte)Port);
			pk.Add(0x00);
			for (int i = 0; i < val.Length; i++)
			{
				pk.Add((Byte)((val[i] >> 8) & 0xFF));
				pk.Add((Byte)((val[i]) & 0xFF));
			}

			Con.ExchangePacket(pk);
		}
	}
}
