/*
 * Reads one register field of a slot/port, using the same 0x55 request and bit layout as the 6S
 * reader but with a single speed decode. Offsets 1–2 query register 0x01 and offsets 3–4 query
 * register 0x11. The 16-bit big-endian reply in bytes 1 and 2 is then masked or shifted per
 * DataOffset into a bool, an enum or an int. Offsets that add no request bytes still go through
 * the exchange with an empty list.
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
	public class PgmPortStatusBb : PgmProtocol
	{
		protected int DataOffset;
		protected int Slot;
		protected int Port;

		public PgmPortStatusBb(int s, int p, int d)
		{
			this.Slot = s;
			this.Port = p;
			this.DataOffset = d;
		}

		protected override Object ReadObject()
		{
			var pk = new List<Byte>();

			switch (DataOffset)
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
					pk.Add(0x55);
					pk.Add((Byte)Slot);
					pk.Add((Byte)Port);
					pk.Add(0x11);
					break;
			}

			Con.ExchangePacket(pk);

			// Bits of this value are counted from 0 at the least significant end.
			int value = (pk[1] << 8) | pk[2];
			switch (DataOffset)
			{
				case 1: // link
					if ((value & (1 << 2)) > 0) return true;
					else return false;

				case 2: // collision
					if ((value & (1 << 5)) > 0) return true;
					else return false;

				case 3: // port status
					// This test is inverted: bit 6 set gives false.
					if ((value & (1 << 6)) > 0) return false;
					else return true;

				case 4: // port speed 
					{
						// Bits 15–14 give the speed code and bit 13 the duplex, where a set bit
						// means half duplex. For example, 0x2000 gives code 0 with duplex 1, so
						// Speed1000Hdx. Code 3 falls through to null.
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

						return null;
					}

				case 6: // transmitter status
					if ((value & (1 << 9)) > 0) return true;
					else return false;

				// Offsets 7 and 8 both read bit 8.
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
					// Bits 3–2 select one of the four egress modes.
					value = (value >> 2) & 0x03;
					switch (value)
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
					if ((value & (1 << 7)) > 0) return true;
					else return false;

				case 33: // qpri
					// Bits 15–13 give a priority from 0 to 7.
					value = (value >> 13) & 0x07;
					return value;

				case 34: // stp tag
					if ((value & (1 << 12)) > 0) return true;
					else return false;

				case 35: // default vid
					// The low 12 bits give the VID, from 0 to 4095.
					value &= 0xFFF;
					return value;

				case 36: // vlan mode
					// Bits 11–10 select the VLAN mode, so 0x0C00 gives 3, which is Secure.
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
