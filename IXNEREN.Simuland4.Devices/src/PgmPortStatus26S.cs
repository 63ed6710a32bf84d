/*
 * Reads one port status item from the device by sending a three-byte request (command 0xC3, the
 * low byte of DataOffset, then the port) and decoding the 16-bit reply into a bool, an enum or
 * null. DataOffset chooses both the request byte and the decoding. Offsets 308, 564, 820 and 1076
 * all send byte 52 (564 & 0xFF = 52, for example), so only the full offset tells the speed tables
 * apart.
 */
#pragma warning disable CA1712
#pragma warning disable SYSLIB0011
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using ShareIxneren;
using System.Management;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmPortStatus26S: PgmProtocol
	{
		/// <summary>
		/// Chooses both the query byte and the decode branch. Only its low 8 bits are sent.
		/// </summary>
		protected int DataOffset;
		protected int Port;

		public PgmPortStatus26S(int p, int d)
		{
			this.Port = p;
			this.DataOffset = d;
		}

		protected override Object ReadObject()
		{
			var pk = new List<Byte>();
			pk.Add(0xC3);
			pk.Add((Byte)(DataOffset & 0xFF));
			pk.Add((Byte)Port);

			Con.ExchangePacket(pk);

			// The reply is read back from the same list. Bytes 1 and 2 form a big-endian value, so
			// 0x00,0x05 gives 5.
			int value = (pk[1] << 8) | pk[2];
			switch(DataOffset)
			{
				case 49: // link status
					if (value == 1) return true;
					else return false;
					
				case 50: // link down reason
					// This test is inverted: only a value of 2 gives false, and any other value
					// gives true.
					if (value == 2) return false;
					else return true;

				case 51: // port status
					if (value == 1) return true;
					else return false;

				case 52: // RM Mode
					return null;

				case 53: // SFP Mode
					switch (value)
					{
						case 3:
							return SfpMode.Sfp100FX;

						case 5:
							return SfpMode.Sfp1000X;

						default:
							return SfpMode.None;
                    }

				case 308: // Port Speed 100Tx
					switch (value)
					{
						case 3:
							return PortSpeed100Tx.Speed100Fdx;

						case 1:
							return PortSpeed100Tx.Speed10Fdx;

						case 4:
							return PortSpeed100Tx.Speed100Hdx;

						case 2:
							return PortSpeed100Tx.Speed10Hdx;

						default:
							// Unknown codes fall back to the 10 half-duplex member, not to a None
							// member.
							return PortSpeed100Tx.Speed10Hdx;
					}

				case 564: // Port Speed SFP 1000T
					switch (value)
					{
						case 5:
							return PortSpeedSfp1000T.Speed1000Fdx;

						case 3:
							return PortSpeedSfp1000T.Speed100Fdx;

						case 1:
							return PortSpeedSfp1000T.Speed10Fdx;

						case 4:
							return PortSpeedSfp1000T.Speed100Hdx;

						case 2:
							return PortSpeedSfp1000T.Speed10Hdx;

						default:
							return PortSpeedSfp1000T.None;
					}

				case 820: // Port Speed SFP
					switch (value)
					{
						case 3:
						case 4:
							return PortSpeedSfp.Speed100Fx;

						case 5:
						case 6:
							return PortSpeedSfp.Speed1000X;

						default:
							return PortSpeedSfp.None;
					}

				case 1076: // Port Speed 1000T
					switch (value)
					{
						case 5:
							return PortSpeed1000T.Speed1000Fdx;

						case 3:
							return PortSpeed1000T.Speed100Fdx;

						case 1:
							return PortSpeed1000T.Speed10Fdx;

						case 4:
							return PortSpeed1000T.Speed100Hdx;

						case 2:
							return PortSpeed1000T.Speed10Hdx;

						// Codes 5 and 6 both map to 1000 full duplex. Unknown codes fall back to
						// 10 half duplex.
						case 6:
							return PortSpeed1000T.Speed1000Fdx;

						default:
							return PortSpeed1000T.Speed10Hdx;
					}

				default:
					return null;
			}
		}
	}
}
