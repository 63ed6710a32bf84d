/*
 * Reads one register field of a slot/port and turns selected bits into a bool, an enum or an int.
 * ReadObject first builds a 0x55 request whose last byte picks the register: 0x01 for offsets 1–2
 * and 0x11 for offsets 3–5. It exchanges the request, takes the 16-bit big-endian reply from bytes
 * 1 and 2, and extracts the field named by DataOffset. For offsets outside 1–5, no request bytes
 * are added before the exchange.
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
	public class PgmPortStatus6S: PgmProtocol
	{
		/// <summary>
		/// Chooses both the register queried and the bit field decoded from it.
		/// </summary>
		protected int DataOffset;
		protected int Slot;
		protected int Port;

		public PgmPortStatus6S(int s, int p, int d)
		{
			this.Slot = s;
			this.Port = p;
			this.DataOffset = d;
		}

		protected override Object ReadObject()
		{
			var pk = new List<Byte>();

			switch(DataOffset)
			{
				case 1:
				case 2:
					pk.Add(0x55);
					pk.Add((Byte)Slot);
					pk.Add((Byte)Port);
					pk.Add(0x01);
					break;

				case 3:
				case 4:
				case 5:
					pk.Add(0x55);
					pk.Add((Byte)Slot);
					pk.Add((Byte)Port);
					pk.Add(0x11);
					break;
            }

			Con.ExchangePacket(pk);

			// Every case below masks or shifts this value, with bit 0 as the least significant
			// bit.
			int value = (pk[1] << 8) | pk[2];
			switch(DataOffset)
			{
				case 1: // link
					if ((value & (1 << 2)) > 0) return true;
					else return false;
					
				case 2: // collision
					if ((value & (1 << 5)) > 0) return true;
					else return false;
					
				case 3: // port status
					// This test is inverted: bit 6 set reports false, and bit 6 clear reports
					// true.
					if ((value & (1 << 6)) > 0)	return false;
					else return true;

				case 4: // port speed 100xT
				{
					// The speed code comes from bits 15–14 and the duplex from bit 13; a set
					// duplex bit selects the half-duplex member. For example, 0x6000 gives speed
					// code 1 with duplex 1, so Speed10Hdx.
					int mii_speed = (value >> 14) & 0x03;
					int duplex = (value >> 13) & 0x01;
					
					switch(mii_speed)
					{
						case 0:
						{
							if (duplex > 0)
								return PortSpeed100Tx.Speed100Hdx;
							else
								return PortSpeed100Tx.Speed100Fdx;
						}

						case 1:
						{
							if (duplex > 0)
								return PortSpeed100Tx.Speed10Hdx;
							else
								return PortSpeed100Tx.Speed10Fdx;
                        }
					}
					
					// Speed codes 2 and 3 have no 100Tx mapping and yield null.
					return null;
				}

				case 5: // port speed 1000T
				{
					int mii_speed = (value >> 14) & 0x03;
					int duplex = (value >> 13) & 0x01;

					switch (mii_speed)
					{
						case 0:
						{
							if (duplex > 0)
								return PortSpeed1000T.Speed1000Hdx;
							else
								return PortSpeed1000T.Speed1000Fdx;
						}

						case 1:
						{
							if (duplex > 0)
								return PortSpeed1000T.Speed100Hdx;
							else
								return PortSpeed1000T.Speed100Fdx;
						}

						case 2:
						{
							if (duplex > 0)
								return PortSpeed1000T.Speed10Hdx;
							else
								return PortSpeed1000T.Speed10Fdx;
						}
					}

					// Speed code 3 has no mapping and yields null.
					return null;
				}

				case 6: // transmitter status
					if ((value & (1 << 9)) > 0) return true;
					else return false;
					
				// Offsets 7 and 8 both test bit 8 of the same value.
				case 7: // auto delete
					if ((value & (1 << 8)) > 0) return true;
					else return false;
					
				case 8: // learn discard
					if ((value & (1 << 8)) > 0) return true;
					else return false;
					
				case 9: // scramble
					if ((value & (1 << 7)) > 0) return true;
					else return false;
					
				case 10: // align
					if ((value & (1 << 6)) > 0) return true;
					else return false;
					
				case 11: // force aml
					if ((value & (1 << 5)) > 0) return true;
					else return false;
					
				case 17: // egress mode
					// Egress mode is the two-bit field at bits 3–2, so 0x000C gives 3, which is
					// All.
					value = (value >> 2) & 0x03;
					switch(value)
					{
						case 0:
							return PortAtu6097EgressMode.NoUnknownDa;
							
						case 1:
							return PortAtu6097EgressMode.NoMulticastDa;
							
						case 2:
							return PortAtu6097EgressMode.NoUnicastDa;

						case 3:
							return PortAtu6097EgressMode.All;
							
					}
					return null;
					
				case 18: // stp tag
					if ((value & (1 << 11)) > 0) return true;
					else return false;
					
				case 19: // egress vid
					if ((value & (1 << 7)) > 0)	return true;
					else return false;

				case 33: // qpri
					// Priority is bits 15–13, returned as an int from 0 to 7.
					value = (value >> 13) & 0x07;
					return value;

				case 34: // stp tag
					if ((value & (1 << 12)) > 0) return true;
					else return false;

				case 35: // default vid
					// The default VID is the low 12 bits, returned as an int from 0 to 4095.
					value &= 0xFFF;
					return value;

				case 36: // vlan mode
					// VLAN mode is bits 11–10, so 0x0800 gives 2, which is Check.
					value = (value >> 10) & 0x03;
					switch (value)
					{
						case 0:
							return PortVlan6097Mode.Disabled;

						case 1:
							return PortVlan6097Mode.Fallback;

						case 2:
							return PortVlan6097Mode.Check;

						case 3:
							return PortVlan6097Mode.Secure;

					}
					return null;


				case 37: // learn
					if ((value & (1 << 9)) > 0) return true;
					else return false;
					
				case 38: // discard
					if ((value & (1 << 8)) > 0) return true;
					else return false;
					
				default:
					return null;
			}
		}
	}
}
