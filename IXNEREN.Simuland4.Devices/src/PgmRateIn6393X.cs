/*
 * Reads or writes an ingress rate limit for a port, held in nine 16-bit words fetched with 0x45
 * and stored with 0x44. W selects the rate or the enable flag. The rate is tied to a single bucket
 * word and, for positive rates, a fixed step of 2000. A rate write rewrites the step, the bucket
 * and both 24-bit counters, and every write rewrites the enable word before sending all nine words
 * back.
 */
#pragma warning disable CA1712
#pragma warning disable SYSLIB0011
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ShareIxneren;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmRateIn6393X : PgmProtocol
	{
		protected int W; // 0 for pir, 1 for enable
		protected int Port;

		public PgmRateIn6393X(int p, int w)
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

			int[] val = new int[9];
			for (int i = 0; i < val.Length; i++)
			{
				int v1 = pk[1 + 2 * i];
				int v2 = pk[2 + 2 * i];
				val[i] = (v1 << 8) + v2;
			}

			int stepPir, tmpBucketSize;
			bool tmpEnabled;

			// The step is the low 13 bits of word 2 and the bucket is all of word 3. Any nonzero
			// word 0 means enabled.
			stepPir = val[2] & 0x1FFF;
			tmpBucketSize = val[3];

			tmpEnabled = val[0] > 0;

			switch (W)
			{
				case 0:
				{
					ulong result = 0;
					try
					{
						// For example, bucket 4000 and step 2000 give 500000000*4000/2000/1000 =
						// 1000000. A step of 0 throws and is reported as 0.
						result = (ulong)(500000000L * tmpBucketSize) / (ulong)stepPir / 1000;
					}
					catch
					{
							result = 0;
					}

						return (int)result;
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

			int[] val = new int[9];
			for (int i = 0; i < val.Length; i++)
			{
				int v1 = pk[1 + 2 * i];
				int v2 = pk[2 + 2 * i];
				val[i] = (v1 << 8) + v2;
			}

			int stepPir, tmpBucketSize, tmpCnt, tmpCnt2;
			bool tmpEnabled;

			stepPir = val[2] & 0xFFF;
			tmpBucketSize = val[3];
			tmpCnt = val[4] + ((val[5] & 0xFF) << 16);
			tmpCnt2 = val[7] + ((val[8] & 0xFF) << 16);
			tmpEnabled = val[0] > 0;

			switch (W)
			{
				case 0:
					{
						int bps = (int)o;
						if (bps <= 0)
						{
							bps = 0;
						}
						else
						{
							// Any positive rate uses step 2000. A rate of 0 or less keeps the read
							// step and yields bucket 0.
							stepPir = 2000;
                        }

						// With step 2000 this equals bps/250, so 1000000 gives 4000. Only the low
						// 16 bits of word 3 reach the packet.
						tmpBucketSize = (int)((long)1000 * bps * stepPir / (500000000));
						// Both 24-bit counters are set to their maximum on every rate write.
						tmpCnt2 = 0xFFFFFF;
						tmpCnt = 0xFFFFFF;
						break;
					}

				case 1:
					tmpEnabled = (bool)o;
					break;
			}

			val[2] &= ~0x1FFF;
			val[2] |= 0x1FFF & stepPir;
			// Bits 14 and 15 are cleared, then bit 15 is set.
			val[2] &= ~(3 << 14);
			val[2] |= (1 << 15);

			val[3] = tmpBucketSize;

			val[4] = tmpCnt & 0xFFFF;
			val[5] &= ~0xFF;
			val[5] |= (tmpCnt >> 16) & 0xFF;

			val[7] = tmpCnt2 & 0xFFFF;
			val[8] &= ~0xFF;
			val[8] |= (tmpCnt2 >> 16) & 0xFF;

			// The enable flag is stored as a full word, either 0xFFFF or 0.
			if (tmpEnabled) val[0] = 0xFFFF; 
			else val[0] = 0;

			pk.Clear();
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
