/*
 * Reads and writes per-port switch settings and counters for a device, with one small class per
 * kind of value and each class deriving from PgmProtocol and overriding ReadObject and, where
 * supported, WriteObject. Each instance is fixed at construction to a port (sometimes also a slot)
 * and a data offset, and that offset picks both the request to send and how the reply is decoded
 * into a bool, number, string or enum. Some classes talk through Con.ExchangePacket with short
 * byte packets: a command byte, address bytes, then a reply read back out of the same list. The
 * others build SNMP object IDs as table prefix, column and port, and call Con.SnmpGetIxneren or
 * Con.SnmpSetIxneren. Writes to packed registers are read-modify-write, so the current value must
 * be fetched before the changed field is sent back.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    #region PgmPortBb
	/// <summary>
	/// Maps each DataOffset to a 16-bit register, chosen by a command byte and register number and
	/// addressed by slot and port, and to a bit field within that register; ReadObject decodes the
	/// field and WriteObject rewrites only that field.
	/// </summary>
	public class PgmPortBb: PgmProtocol
	{
		/// <summary>
		/// Selects both the register to address and the bit field inside it; several offsets share
		/// one register, so for example 3, 4 and 5 all address register 0 under command 0x51.
		/// </summary>
		protected int DataOffset;
		protected int Slot;
		protected int Port;

        /// <summary>
        /// s: slot 1~5, p: port 1~12
        /// </summary>
        public PgmPortBb(int s, int p, int d)
        {
			// Slot and Port are later cast to byte, so only their low 8 bits reach the packet.
			Slot = s;
			Port = p;
			DataOffset = d;
		}

		protected override object ReadObject()
		{
			// The request is four bytes: command, slot, port and register number; this table is
			// repeated unchanged in WriteObject, so the two must be edited together.
			List<byte> pkt = new List<byte>();
			switch (DataOffset)
			{
				case 1:
				case 2:
					pkt.Add(0x51);
					pkt.Add((byte)Slot);
					pkt.Add((byte)Port);
					pkt.Add(16);
					break;
				case 3:
				case 4:
				case 5:
					pkt.Add(0x51);
					pkt.Add((byte)Slot);
					pkt.Add((byte)Port);
					pkt.Add(0);
					break;
				case 6:
				case 7:
					pkt.Add(0x51);
					pkt.Add((byte)Slot);
					pkt.Add((byte)Port);
					pkt.Add(9);
					break;
				case 8:
				case 9:
				case 10:
				case 11:
					pkt.Add(0x51);
					pkt.Add((byte)Slot);
					pkt.Add((byte)Port);
					pkt.Add(4);
					break;

				case 17:
					pkt.Add(0x53);
					pkt.Add((byte)Slot);
					pkt.Add((byte)Port);
					pkt.Add(4);
					break;
				case 18:
					pkt.Add(0x53);
					pkt.Add((byte)Slot);
					pkt.Add((byte)Port);
					pkt.Add(6);
					break;
				case 19:
					pkt.Add(0x53);
					pkt.Add((byte)Slot);
					pkt.Add((byte)Port);
					pkt.Add(8);
					break;
				case 33:
				case 34:
				case 35:
					pkt.Add(0x53);
					pkt.Add((byte)Slot);
					pkt.Add((byte)Port);
					pkt.Add(7);
					break;
				case 36:
				case 37:
				case 38:
					pkt.Add(0x53);
					pkt.Add((byte)Slot);
					pkt.Add((byte)Port);
					pkt.Add(8);
					break;
				case 128:
					pkt.Add(0x53);
					pkt.Add((byte)Slot);
					pkt.Add((byte)Port);
					pkt.Add(9);
					break;
				case 129:
					pkt.Add(0x53);
					pkt.Add((byte)Slot);
					pkt.Add((byte)Port);
					pkt.Add(10);
					break;
			}
			// The code reads pkt[1] and pkt[2] after this call as the reply's high and low bytes,
			// so it relies on the exchange leaving the response in the same list.
			Con.ExchangePacket(pkt);

			// Example: a reply with pkt[1] = 0x12 and pkt[2] = 0x40 gives data 0x1240, and offset
			// 1 then tests bit 6 (0x40), which is set, so it returns true.
			int data = pkt[1] << 8 | pkt[2];
			switch (DataOffset)
			{
				case 1:
					if ((data & (1 << 6)) > 0) return true; else return false;
				case 2:
					if ((data & (1 << 5)) > 0) return true; else return false;
				case 3:
					if ((data & (1 << 12)) > 0) return true; else return false;
				case 4:
					if ((data & (1 << 11)) > 0) return true; else return false;
				case 5:
					// The speed code takes bit 6 as its high bit and bit 13 as its low bit, with
					// bit 8 as duplex; for example 0x0140 gives b0 = 1, b13 = 0, code 2, duplex
					// set, so Speed1000Fdx.
					int b0 = (data >> 6) & 1;
					int b13 = (data >> 13) & 1;
					bool isFdx = ((data >> 8) & 1) > 0;
					data = (b0 << 1) + b13;

					switch (data)
					{
						case 0: return isFdx ? PortSpeed1000T.Speed10Fdx : PortSpeed1000T.Speed10Hdx;
						case 1: return isFdx ? PortSpeed1000T.Speed100Fdx : PortSpeed1000T.Speed100Hdx;
						case 2: return isFdx ? PortSpeed1000T.Speed1000Fdx : PortSpeed1000T.Speed1000Hdx;
						// Code 3 means both speed bits are set, which has no matching speed and
						// yields null.
						case 3: return null;
					}
					break;
                case 6:
					if ((data & (1 << 9)) > 0) return true; else return false;
				case 7:
					if ((data & (1 << 8)) > 0) return true; else return false;
				case 8:
					if ((data & (1 << 8)) > 0) return true; else return false;
				case 9:
					if ((data & (1 << 7)) > 0) return true; else return false;
				case 10:
					if ((data & (1 << 6)) > 0) return true; else return false;
				case 11:
					if ((data & (1 << 5)) > 0) return true; else return false;

				case 17:
					// Bits 3..2 select the egress mode; for example data 0x0008 gives (8 >> 2) & 3
					// = 2, so NoUnicastDa.
					data = (data >> 2) & 3;
					switch (data)
					{
						case 0: return PortAtu6097EgressMode.NoUnknownDa;
						case 1: return PortAtu6097EgressMode.NoMulticastDa;
						case 2: return PortAtu6097EgressMode.NoUnicastDa;
						case 3: return PortAtu6097EgressMode.All;
					}
					break;
				case 18:
					if ((data & (1 << 11)) > 0) return true; else return false;
				case 19:
					if ((data & (1 << 7)) > 0) return true; else return false;
				case 33:
					// Returns a plain int taken from bits 15..13, so the value is always 0 to 7.
					data = (data >> 13) & 7;
					return data;
				case 34:
					if ((data & (1 << 12)) > 0) return true; else return false;
				case 35:
					// Returns a plain int from bits 11..0, in the range 0 to 4095.
					data = data & 0xFFF;
					return data;
				case 36:
					// Bits 11..10 select the VLAN mode; all four values of the 2-bit field are
					// mapped.
					data = (data >> 10) & 3;
					switch (data)
					{
						case 0: return PortVlan6097Mode.Disabled;
						case 1: return PortVlan6097Mode.Fallback;
						case 2: return PortVlan6097Mode.Check;
						case 3: return PortVlan6097Mode.Secure;
					}
					break;
				case 37:
					if ((data & (1 << 9)) > 0) return true; else return false;
				case 38:
					if ((data & (1 << 8)) > 0) return true; else return false;

				case 128:
					// Offset 128 returns the low 7 bits (0 to 127) and offset 129 returns the low
					// 12 bits (0 to 4095), both as int.
					data = data & 0x7F;
					return data;
				case 129:
					data = data & 0xFFF;
					return data;



			}
			// Only offsets missing from this second switch get here, since every inner switch
			// above covers each value its mask can produce.
			return null;
		}

		/// <summary>
		/// Does a read-modify-write: it sends the same read request as ReadObject, changes only the
		/// field for DataOffset in the returned value, and then sends a write packet with the
		/// command byte lowered by one, followed by the new value high byte first.
		/// </summary>
		protected override void WriteObject(object o)
		{
			List<byte> pkt = new List<byte>();
			switch (DataOffset)
			{
				case 1:
				case 2:
					pkt.Add(0x51);
					pkt.Add((byte)Slot);
					pkt.Add((byte)Port);
					pkt.Add(16);
					break;
				case 3:
				case 4:
				case 5:
					pkt.Add(0x51);
					pkt.Add((byte)Slot);
					pkt.Add((byte)Port);
					pkt.Add(0);
					break;
				case 6:
				case 7:
					pkt.Add(0x51);
					pkt.Add((byte)Slot);
					pkt.Add((byte)Port);
					pkt.Add(9);
					break;
				case 8:
				case 9:
				case 10:
				case 11:
					pkt.Add(0x51);
					pkt.Add((byte)Slot);
					pkt.Add((byte)Port);
					pkt.Add(4);
					break;

				case 17:
					pkt.Add(0x53);
					pkt.Add((byte)Slot);
					pkt.Add((byte)Port);
					pkt.Add(4);
					break;
				case 18:
					pkt.Add(0x53);
					pkt.Add((byte)Slot);
					pkt.Add((byte)Port);
					pkt.Add(6);
					break;
				case 19:
					pkt.Add(0x53);
					pkt.Add((byte)Slot);
					pkt.Add((byte)Port);
					pkt.Add(8);
					break;
				case 33:
				case 34:
				case 35:
					pkt.Add(0x53);
					pkt.Add((byte)Slot);
					pkt.Add((byte)Port);
					pkt.Add(7);
					break;
				case 36:
				case 37:
				case 38:
					pkt.Add(0x53);
					pkt.Add((byte)Slot);
					pkt.Add((byte)Port);
					pkt.Add(8);
					break;
				case 128:
					pkt.Add(0x53);
					pkt.Add((byte)Slot);
					pkt.Add((byte)Port);
					pkt.Add(9);
					break;
				case 129:
					pkt.Add(0x53);
					pkt.Add((byte)Slot);
					pkt.Add((byte)Port);
					pkt.Add(10);
					break;
			}

			// The request bytes are kept before the exchange because pkt gets the reply, and the
			// write packet must repeat the same command, slot, port and register bytes.
			var cmd = pkt.ToArray();            // 실행 명령어 구하기

			Con.ExchangePacket(pkt);

			// The current register value is the base, so bits outside the chosen field keep what
			// the device reported.
			int data = pkt[1] << 8 | pkt[2];
			switch (DataOffset)
			{
				case 1:
					// For flag offsets o must be a boxed bool; unboxing any other type throws
					// InvalidCastException before anything is written.
					if ((bool)o) data |= (1 << 6);
					else data &= ~(1 << 6);
					break;
				case 2:
					if ((bool)o) data |= (1 << 5);
					else data &= ~(1 << 5);
					break;
				case 3:
					if ((bool)o) data |= (1 << 12);
					else data &= ~(1 << 12);
					break;
				case 4:
					if ((bool)o) data |= (1 << 11);
					else data &= ~(1 << 11);
					break;
				case 5:
					int speed = 0;
					bool isFdx = false;
					// These two switches invert the read mapping: duplex goes to bit 8, and speed
					// code 2, 1 or 0 for 1000, 100 or 10 goes to bits 6 and 13. An unlisted enum
					// value leaves isFdx false and speed 0, which encodes 10 half duplex.
					switch ((PortSpeed1000T)o)
					{
						case PortSpeed1000T.Speed1000Fdx:
						case PortSpeed1000T.Speed100Fdx:
						case PortSpeed1000T.Speed10Fdx: isFdx = true; break;
						case PortSpeed1000T.Speed1000Hdx:
						case PortSpeed1000T.Speed100Hdx:
						case PortSpeed1000T.Speed10Hdx: isFdx = false; break;
					}
					switch ((PortSpeed1000T)o)
					{
						case PortSpeed1000T.Speed1000Fdx:
						case PortSpeed1000T.Speed1000Hdx: speed = 2; break;
						case PortSpeed1000T.Speed100Fdx:
						case PortSpeed1000T.Speed100Hdx: speed = 1; break;
						case PortSpeed1000T.Speed10Fdx:
						case PortSpeed1000T.Speed10Hdx: speed = 0; break;
					}

					// All three bits are set first and then unwanted ones are subtracted;
					// subtraction only acts as clearing because each bit was set just above.
					// Example Speed100Hdx: 0x0000 becomes 0x2140, then minus bit 8 and bit 6 gives
					// 0x2000, which reads back as code 1, half duplex.
					data |= (1 << 8);
					data |= (1 << 6);
					data |= (1 << 13);

					if (!isFdx) data -= (1 << 8);
					if ((speed & 2) == 0) data -= (1 << 6);
					if ((speed & 1) == 0) data -= (1 << 13);
					break;

				case 6:
					if ((bool)o) data |= (1 << 9);
					else data &= ~(1 << 9);
					break;
				case 7:
					if ((bool)o) data |= (1 << 8);
					else data &= ~(1 << 8);
					break;
				case 8:
					if ((bool)o) data |= (1 << 8);
					else data &= ~(1 << 8);
					break;
				case 9:
					if ((bool)o) data |= (1 << 7);
					else data &= ~(1 << 7);
					break;
				case 10:
					if ((bool)o) data |= (1 << 6);
					else data &= ~(1 << 6);
					break;
				case 11:
					if ((bool)o) data |= (1 << 5);
					else data &= ~(1 << 5);
					break;
				case 17:
					PortAtu6097EgressMode mode = (PortAtu6097EgressMode)o;
					int val = 0;
					switch (mode)
					{
						case PortAtu6097EgressMode.NoUnknownDa: val = 0; break;
						case PortAtu6097EgressMode.NoMulticastDa: val = 1; break;
						case PortAtu6097EgressMode.NoUnicastDa: val = 2; break;
						case PortAtu6097EgressMode.All: val = 3; break;
					}
					// Bits 3..2 are cleared before OR-ing, so the old mode can't mix with the new
					// one; All (3) puts 0x000C into the value.
					data &= ~(3 << 2);
					data |= (val & 3) << 2;
					break;
				case 18:
					if ((bool)o) data |= (1 << 11);
					else data &= ~(1 << 11);
					break;
				case 19:
					if ((bool)o) data |= (1 << 7);
					else data &= ~(1 << 7);
					break;
				case 33:
					int indice = (int)o;
					// Masking with 7 keeps the value inside bits 15..13, so an input of 9 is
					// stored as 1.
					data &= ~(7 << 13);
					data |= (indice & 7) << 13;
					break;
				case 34:
					if ((bool)o) data |= (1 << 12);
					else data &= ~(1 << 12);
					break;
				case 35:
					int pid = (int)o;
					// Only 12 bits are kept, so 4097 is stored as 1.
					data &= ~(0xFFF << 0);
					data |= (pid & 0xFFF) << 0;
					break;
				case 36:
					PortVlan6097Mode vlan = (PortVlan6097Mode)o;
					val = 0;
					switch (vlan)
					{
						case PortVlan6097Mode.Disabled: val = 0; break;
						case PortVlan6097Mode.Fallback: val = 1; break;
						case PortVlan6097Mode.Check: val = 2; break;
						case PortVlan6097Mode.Secure: val = 3; break;
					}
					data &= ~(3 << 10);
					data |= (val & 3) << 10;
					break;
				case 37:
					if ((bool)o) data |= (1 << 9);
					else data &= ~(1 << 9);
					break;
				case 38:
					if ((bool)o) data |= (1 << 8);
					else data &= ~(1 << 8);
					break;

				case 128:
					int glen = (int)o;
					glen &= 0x7F;
					// Mask 0xFF80 clears the low 7 bits and any bits above 15; a length of 200 is
					// masked to 72 before it is stored.
					data &= 0xFF80;
					data |= (ushort)glen;
					break;
				case 129:
					int pvalue = (int)o;
					pvalue &= 0xFFF;
					// Keeps only the top four bits of the register and replaces the low 12 with
					// the masked value.
					data &= 0xF000;
					data |= (ushort)pvalue;
					break;
			}

			// The write packet is the saved request with its first byte decremented, so 0x51
			// becomes 0x50 and 0x53 becomes 0x52, and then the 16-bit value big-endian; data
			// 0x2000 adds bytes 0x20 and 0x00, for six bytes in all.
			pkt.Clear();
			pkt.AddRange(cmd);      // 명령어 추가하기
            pkt[0]--;
            pkt.Add((byte)((data >> 8) & 0xFF));
			pkt.Add((byte)(data & 0xFF));
			Con.ExchangePacket(pkt);
		}
	}
    #endregion // PgmPortBb

    #region PgmPortControlSNMP
    /// <summary>
    /// OrientPGMBESPortControlSNMP
    /// orientPgmBESPortControlSnmpEntry 계층 클래스
    /// site 부문의 request/response frame의 payload에 변환하여 보낼 데이터를 가공.
    /// request에서 데이터를 가캉할 때는 object 타입 o를 사이트 부문 처리에 맞는 형태로 가공하고
    /// response에서 데이터를 가공할 때는 파싱된 데이터 o를 object 타입으로 반환하여 GUI 부문에서 활용할 수 있게 함.
    /// </summary>
    public class PgmPortControlSNMP : PgmProtocol
	{
		/// <summary>
		/// Column of the port control table.
		/// </summary>
		public enum Fields
		{
			/// <summary>
			/// The values are the column numbers that DataOffset is compared against below, so a
			/// field cast to int can serve as the d argument.
			/// </summary>
			PowerDown = 2,
			Advertise1000Fdx = 3,
			Advertise100Fdx = 5,
			Advertise100Hdx = 6,
			Advertise10Fdx = 7,
			Advertise10Hdx = 8,
			AutoNeg = 9,
			ForcedSpeed = 10,
			Mdi = 11,
			PortLinkStatus = 12,
			MdiStatus = 13,
			AnStatus = 14,
			CurrentSpeed = 15,
			Jumbo = 41
		}

		protected int DataOffset;
		protected int Port;
		/// <summary>
		/// Chooses which enum columns 10, 13 and 15 decode into and encode from; it stays null
		/// unless the three-argument constructor is used.
		/// </summary>
		protected Type DataType;

        /// <summary>
        ///  
        /// [입력인자: port 번호, 명령어 번호. ]
        /// </summary>
        public PgmPortControlSNMP(int p, int d)
		{
			Port = p;
			DataOffset = d;
			// Both MDI flags start false, so column 11 uses PortMDIControl values until a caller
			// sets one of them; IsAutoMDI is checked before IsForceMDI.
			IsAutoMDI = false;
			IsForceMDI = false;
			DataType = null;
		}
		public PgmPortControlSNMP(int p, int d, Type t)
			: this(p, d)
		{
			DataType = t;
		}
		protected override object ReadObject()
		{
			// The OID is table prefix, column and port; for example port 3 with offset 12 requests
			// "1.5.2.1.12.3", and the reply is unboxed as int.
			var data = (int)Con.SnmpGetIxneren($"1.5.2.1.{DataOffset}.{Port}", 1);
			switch (DataOffset)
			{
				// Column 2 treats 2 as true, the opposite of the columns below where 1 is true;
				// WriteObject uses the same encoding in each case.
				case 2: return data == 2;					// Port Enable
				case 3: case 4: case 5:                   // Learning
				case 6: case 7: case 8: case 9:           // Grouping
				case 12: case 14:                           // Flooding
					return data == 1;
				case 13:
					// With DataType PortMDIStatus the value 2 gives MDIX and any other value gives
					// MDI; without it the column reads as a bool that is true for 1.
					if (DataType != null && DataType.Equals(typeof(PortMDIStatus)))
					{
						switch (data)
						{
							case 1: return PortMDIStatus.MDI;
							case 2: return PortMDIStatus.MDIX;
							default: return PortMDIStatus.MDI;
						}
					}
					return data == 1;							// MDIX
				case 10: case 15:
					// Codes 1 to 6 pair 10, 100 and 1000 with full then half duplex; unknown codes
					// become Speed10Hdx, or None for PortSpeedStatus, and any other DataType gives
					// null.
					if (DataType.Equals(typeof(PortSpeed100Tx)))
					{
						switch (data)
						{
							case 1: return PortSpeed100Tx.Speed10Fdx;
							case 2: return PortSpeed100Tx.Speed10Hdx;
							case 3: return PortSpeed100Tx.Speed100Fdx;
							case 4: return PortSpeed100Tx.Speed100Hdx;
							default: return PortSpeed100Tx.Speed10Hdx;
						}
					}
					else if (DataType.Equals(typeof(PortSpeed1000T)))
					{
						switch (data)
						{
							case 1: return PortSpeed1000T.Speed10Fdx;
							case 2: return PortSpeed1000T.Speed10Hdx;
							case 3: return PortSpeed1000T.Speed100Fdx;
							case 4: return PortSpeed1000T.Speed100Hdx;
							case 5: return PortSpeed1000T.Speed1000Fdx;
							case 6: return PortSpeed1000T.Speed1000Hdx;
							default: return PortSpeed1000T.Speed10Hdx;
						}
					}
					else if (DataType.Equals(typeof(PortSpeedStatus)))
					{
						switch (data)
						{
							case 0: return PortSpeedStatus.None;
							case 1: return PortSpeedStatus.Speed10Fdx;
							case 2: return PortSpeedStatus.Speed10Hdx;
							case 3: return PortSpeedStatus.Speed100Fdx;
							case 4: return PortSpeedStatus.Speed100Hdx;
							case 5: return PortSpeedStatus.Speed1000Fdx;
							case 6: return PortSpeedStatus.Speed1000Hdx;
							case 7: return PortSpeedStatus.Speed10000Fdx;
							case 8: return PortSpeedStatus.Speed10000Hdx;
							default: return PortSpeedStatus.None;
						}
					}
					return null;
				case 11:
					// With IsAutoMDI a value of 3 reads as true; with IsForceMDI only 1 reads as
					// true; otherwise the value maps to a PortMDIControl, and unknown codes map to
					// AutoMDI.
					if (IsAutoMDI)
					{
						return data == 3;
					}
					else if (IsForceMDI)
					{
						return data == 1;
					}
					else
					{
						switch (data)
						{
							case 1: return PortMDIControl.ForceMDI;
							case 2: return PortMDIControl.ForceMDIX;
							case 3: return PortMDIControl.AutoMDI;
							default: return PortMDIControl.AutoMDI;
						}
					}

				case 41:
					// Codes 1 to 3 map to the three jumbo settings, and any other code reads as
					// Normal.
					switch (data)
					{
						case 1: return PortJumbo.Normal;
						case 2: return PortJumbo.Jumbo2k;
						case 3: return PortJumbo.Jumbo10k;
						default: return PortJumbo.Normal;
					}
			}
			return null;
		}
		protected override void WriteObject(object o)
		{
			// Each writable column sets val; any value or offset without a mapping returns early,
			// so no SNMP set is sent, and status columns such as 12 to 15 are never written.
			int val = -1;
			switch (DataOffset)
			{
				case 2:     // Port Enable
					val = ((bool)o ? 2 : 1);
					break;
				case 3: case 4: case 5: case 6: case 7: case 8: case 9:         // Learning, Grouping
					// Columns 3 to 9 use 1 for true and 2 for false, the opposite of column 2.
					val = ((bool)o ? 1 : 2);
					break;
				case 10:
					if (DataType.Equals(typeof(PortSpeed100Tx)))
					{
						switch ((PortSpeed100Tx)o)
						{
							case PortSpeed100Tx.Speed10Fdx: val = 1; break;
							case PortSpeed100Tx.Speed10Hdx: val = 2; break;
							case PortSpeed100Tx.Speed100Fdx: val = 3; break;
							case PortSpeed100Tx.Speed100Hdx: val = 4; break;
							default: return;
						}
					}
					else if (DataType.Equals(typeof(PortSpeed1000T)))
					{
						switch ((PortSpeed1000T)o)
						{
							case PortSpeed1000T.Speed10Fdx: val = 1; break;
							case PortSpeed1000T.Speed10Hdx: val = 2; break;
							case PortSpeed1000T.Speed100Fdx: val = 3; break;
							case PortSpeed1000T.Speed100Hdx: val = 4; break;
							case PortSpeed1000T.Speed1000Fdx: val = 5; break;
							case PortSpeed1000T.Speed1000Hdx: val = 6; break;
							default: return;
						}
					}
					else return;
					break;
				case 11: // MDI
					if (IsAutoMDI)
					{
						// In auto mode only true is written, as 3; false returns without sending,
						// so leaving auto mode needs the force-mode or enum path.
						if (!(bool)o) return;
						val = 3;
					}
					else if (IsForceMDI)
					{
						val = ((bool)o ? 1 : 2);
					}
					else
					{
						switch ((PortMDIControl)o)
						{
							case PortMDIControl.ForceMDI: val = 1; break;
							case PortMDIControl.ForceMDIX: val = 2; break;
							case PortMDIControl.AutoMDI: val = 3; break;
							default: return;
						}
					}
					break;
				case 41:
					switch ((PortJumbo)o)
					{
						case PortJumbo.Normal: val = 1; break;
						case PortJumbo.Jumbo2k: val = 2; break;
						case PortJumbo.Jumbo10k: val = 3; break;
						default: return;
					}
					break;
				default:
					return;
			}
			// Example: port 4, offset 41 and PortJumbo.Jumbo2k set OID "1.5.2.1.41.4" to 2.
			Con.SnmpSetIxneren($"1.5.2.1.{DataOffset}.{Port}", val);
		}

		/// <summary>
		/// These flags change how column 11 is read and written, so they must be set before
		/// ReadObject or WriteObject runs for that column.
		/// </summary>
		public bool IsAutoMDI
		{
			get;
			set;
		}
		public bool IsForceMDI
		{
			get;
			set;
		}
	}
    #endregion // PgmPortControlSNMP


    #region PgmPortLearning10S
    /// <summary>
    /// Reads and writes one bool per port through byte packets, with a selector byte taken from
    /// Data; the one-argument constructor uses selector 0.
    /// </summary>
    public class PgmPortLearning10S : PgmProtocol
    {
        /// <summary>
        /// Data byte; 0 (the default) selects plain learning.
        /// </summary>
        public enum LearningSecurity
        {
            learningSecurity = 1
        }

        protected int Port;
        protected int Data;

        /// <summary>
        /// 
        /// [입력인자: port 번호.]
        /// </summary>
        public PgmPortLearning10S(int p) : this(p, 0)
        {
            Port = p;
        }

        /// <summary>
        /// 
        /// [입력인자: port 번호, 값.]
        /// </summary>
        public PgmPortLearning10S(int p, int d)
        {
            Port = p;
            Data = d;
        }

        #region ReadObject
        /// <summary>
        /// 
        /// site 측 처리 부문에서 read 동작을 실행하는 함수
        /// </summary>
        /// <returns>
        /// 
        /// 읽어들인 해당 데이터를 return 한다.
        /// </returns>
        protected override object ReadObject()
        {
            // The read request is 0xB1, port, selector; a nonzero byte 1 in the reply gives true.
            var pkt = new List<byte>();
            pkt.Add(0xB1);
            pkt.Add((byte)Port);
            pkt.Add((byte)Data);
            Con.ExchangePacket(pkt);
            return pkt[1] > 0 ? true : false;
        }
        #endregion // ReadObject

        #region WriteObject
        /// <summary>
        /// 
        /// site 측 처리 부문에서 write 동작을 실행하는 함수.
        /// </summary>
        /// <param name="o">
        /// 
        /// 쓰기 값.
        /// </param>
        protected override void WriteObject(object o)
        {
            var pkt = new List<byte>();
            var val = (bool)o;
            // The write uses command 0xB0 with the same port and selector, then 1 for true or 0
            // for false.
            pkt.Add(0xB0);
            pkt.Add((byte)Port);
            pkt.Add((byte)Data);
            pkt.Add((byte)(val == true ? 1 : 0));
            Con.ExchangePacket(pkt);
        }
        #endregion // WriteObject
    }
    #endregion // PgmPortLearning10S
    #region PgmPortOamEfm
    /// <summary>
    /// OrientPGMBESPortOamEfm
    /// site 부문의 request/response frame의 payload에 변환하여 보낼 데이터를 가공.
    /// request에서 데이터를 가캉할 때는 object 타입 o를 사이트 부문 처리에 맞는 형태로 가공하고
    /// response에서 데이터를 가공할 때는 파싱된 데이터 o를 object 타입으로 반환하여 GUI 부문에서 활용할 수 있게 함.
    /// </summary>
    public class PgmPortOamEfm: PgmProtocol
	{
		protected int DataOffset;
		protected string DataTableOid;
		protected int DataColumnOid;
		protected int Port;
		protected Type DataType;

        /// <summary>
        /// Constructor
        /// [입력인자: port 번호, 명령어 번호, 2021-06-23 추가: type, orient 변수에서는 type 설정이 없지만 site에서는 type 설정이 필요.]
        /// </summary>
        public PgmPortOamEfm(int p, int d) : this(p, d, null)
        {

        }

        public PgmPortOamEfm(int p, int d, Type t)
        {
			Port = p;
			DataOffset = d;
			if (DataOffset > 200)
			{
				DataColumnOid = d - 200;
				DataTableOid = "1.100.5.10.1";
			}
			else if (DataOffset > 100)
			{
				DataColumnOid = d - 100;
				DataTableOid = "1.5.12.1";
			}
			else
			{
				DataColumnOid = d;
				DataTableOid = "1.5.11.1";
			}
			DataType = t;
		}
		protected override object ReadObject()
		{
			// The empty string is passed to the column 102 get, matching the string cast of its
			// result.
			string s = "";
			switch (DataOffset)
			{
				case 2: case 10: case 110: case 111: case 112:
				case 202: case 205: case 206: case 207:
					// These offsets read as true when the value is 1, while offsets 4 and 105
					// below read as true when it is 2.
					return (int)Con.SnmpGetIxneren($"{DataTableOid}.{DataColumnOid}.{Port}", 1) == 1;
				case 4: case 105:
					return (int)Con.SnmpGetIxneren($"{DataTableOid}.{DataColumnOid}.{Port}", 1) == 2;
				case 102:
					s = (string)Con.SnmpGetIxneren($"{DataTableOid}.{DataColumnOid}.{Port}", s);
					// Any spaces in the returned text are turned into colons before MacAddr.Parse.
					return MacAddr.Parse(s.Replace(" ", ":"));
			}
			return null;
		}
		protected override void WriteObject(object o)
		{
			// Only offsets 2, 202 and 205 to 207 (1 for true) and 4 (2 for true) are written;
			// other offsets, including readable ones such as 10, 102 and 105, return without a
			// set.
			int val = 0;
			switch (DataOffset)
			{
				case 2:
				case 202: case 205: case 206: case 207:
					val = ((bool)o ? 1 : 2);
					break;
				case 4:
					val = ((bool)o ? 2 : 1);
					break;
				default: return;
			}
            //2021-06-23 PgmPortControlSNMP 과 동일한 방식으로 변경 *입력인자가 int 형 자료일 떄는 .1이 있는 형태로 작성하면 안된다.
            Con.SnmpSetIxneren($"{DataTableOid}.{DataColumnOid}.{Port}", val);
		}
	}
    #endregion // PgmPortOamEfm


    #region PgmPortPoeM
    public class PgmPortPoeM : PgmProtocol
    {
        protected int DataOffset;
        protected int Port;
        protected Type DataType;
        public PgmPortPoeM(int p, int d)
        {
            Port = p;
            DataOffset = d;
        }
        protected override object ReadObject()
        {
            // Every column is read as int and then converted per offset.
            var data = (int)Con.SnmpGetIxneren($"1.6.2.1.{DataOffset}.{Port}", 1);
            switch (DataOffset)
            {
                case 2: case 3: case 8: case 9: case 20: case 108:
                    // 1 reads as true; column 20 is readable but not writable below.
                    return data == 1;  
                case 4:
                    return (PortPoeMState)data;
                case 5: case 6:
                    // Dividing by 10 as decimal keeps the fraction, so 153 gives 15.3; columns 104
                    // and 105 divide by 1000, so 2500 gives 2.5.
                    return (decimal)data / 10;  
                case 10:
                    return (PortPoeMType)data;
                case 100:
                    return (decimal)data;
                case 102: case 103: 
                    return (decimal)data;
                case 104: case 105:
                    return (decimal)data / 1000;
                case 106:
                    return data;   
                case 107:
                    // Integer division truncates, so 2999 reads as 2, and WriteObject multiplies
                    // by 1000, so writing 2 sends 2000.
                    data /= 1000;
                    return data;
            };
            return null;
        }

        protected override void WriteObject(object o)
        {
            int data;
            switch (DataOffset)
            {
                case 2: case 3: case 8: case 9: case 108:
                    // Booleans are encoded as 1 for true and 2 for false.
                    data = (bool)o ? 1 : 2;
                    break;
                case 10:
                    // o is taken as the int code that ReadObject casts to PortPoeMType.
                    data = (int)o;
                    break;
                case 107:
                    data = (int)o * 1000;
                    break;    
                default:
                    return;
            };
            Con.SnmpSetIxneren($"1.6.2.1.{DataOffset}.{Port}", data);
        }
    }
    #endregion // PgmPortPoeM


    #region PgmPortPoeMRestart
    public class PgmPortPoeMRestart : PgmProtocol
    {
        protected int Port;
        protected int DataOffset;

        public PgmPortPoeMRestart(int p)
        {
            Port = p;
            DataOffset = 2;
        }

        protected override object ReadObject()
        {
            // No readable value exists, so reads give null.
            return null;
        }

        protected override void WriteObject(object o)
        {
            // Only a true bool starts a restart, and only when column 2 currently reads 1; setting
            // 2 and then 1 leaves the port at 1, and a port that reads 2 is left unchanged.
            if (o is bool && (bool)o)
            {
                var read = (int)Con.SnmpGetIxneren($"1.6.2.1.{DataOffset}.{Port}", 1);
                if (read == 1)
                {
                    Con.SnmpSetIxneren($"1.6.2.1.{DataOffset}.{Port}", 2);
                    Con.SnmpSetIxneren($"1.6.2.1.{DataOffset}.{Port}", 1);
                }
            }
        }
    }
    #endregion // PgmPortPoeMRestart

    #region PgmPortPoETrap
    public class PgmPortPoETrap : PgmProtocol
    {
        protected int Port;
        /// <summary>
        /// Fixed at 2 by this initializer; the constructor does not change it, so both methods use
        /// OID "1.100.6.1.1.2.{Port}".
        /// </summary>
        protected int DataOffset = 2;
        public PgmPortPoETrap(int p)
        {
            Port = p;
        }

        protected override object ReadObject()
        {
            if (DataOffset == 2)
            {
                return (int)Con.SnmpGetIxneren($"1.100.6.1.1.{DataOffset}.{Port}", 1) == 1;
            }
            else return null;
        }

        protected override void WriteObject(object o)
        {
            int val;
            if (DataOffset == 2)
            {
                // true is sent as 1 and false as 2, matching the read, which is true for 1.
                val = (bool)o ? 1 : 2;
            }
            else return;
            Con.SnmpSetIxneren($"1.100.6.1.1.{DataOffset}.{Port}", val);
        }
    }
    #endregion // PgmPortPoETrap


    #region PgmPortRegisterBb
    /// <summary>
    /// 
    /// PGM 21.02.03.4 이슈 개선 건 복구
    /// </summary>
    public class PgmPortRegisterBb : PgmProtocol
    {
        protected int DataOffset;
        protected int Slot;
        protected int Port;

        /// <summary>
        /// 
        /// slot 1~5, port 1~12
        /// </summary>
        public PgmPortRegisterBb(int s, int p, int d)
        {
            Slot = s;
            Port = p;
            DataOffset = d;
        }

        /// <summary>
        /// Sends command 0x55 with slot, port and register number, and returns the 16-bit reply as
        /// text; for example slot 1, port 3, register 0x10 and reply bytes 0x12 0x34 give "s 0x01 p
        /// 0x03 r 0x10: 0x1234".
        /// </summary>
        protected override object ReadObject()
        {
            var pkt = new List<byte>();
            pkt.Add(0x55);
            pkt.Add((byte)Slot);
            pkt.Add((byte)Port);
            pkt.Add((byte)DataOffset);
            Con.ExchangePacket(pkt);

            int data = pkt[1] << 8 | pkt[2];
            return $"s 0x{Slot:X2} p 0x{Port:X2} r 0x{DataOffset:X2}: 0x{data:X4}";
        }
    }
    #endregion // PgmPortRegisterBb


    #region PgmPortSfpConfigSNMP
    /// <summary>
    /// OrientPGMBESPortSfpConfigSNMP 2020-11-25
    /// snmp를 사용하는 sfp port config page에서 사용
    /// </summary>
    public class PgmPortSfpConfigSNMP : PgmProtocol
	{
		protected int DataOffset;
		protected int Port;
        /// <summary>
        ///  
        /// [입력인자: port 번호, 명령어 번호.]
        /// </summary>
        public PgmPortSfpConfigSNMP(int port, int dataOffset)
		{
			Port = port;
			DataOffset = dataOffset;
		}
		protected override object ReadObject()
		{
			// The get is sent for any offset before the switch; only offset 200 decodes to a bool,
			// and any other offset returns a boxed int 0.
			int data = (int)Con.SnmpGetIxneren($"1.1.50.2.1.{DataOffset}.{Port}", 1);
			switch (DataOffset)
			{
				case 200: return data == 1;
			}
			return 0;
		}
		protected override void WriteObject(object o)
		{
			int val;
			switch (DataOffset)
			{
				case 200:
					// true is sent as 1 and false as 2.
					val = ((bool)o ? 1 : 2);
					break;
				default: return;
			}
			Con.SnmpSetIxneren($"1.1.50.2.1.{DataOffset}.{Port}", val);
		}
	}
    #endregion // OrientPGMBESPortSfpConfigSNMP

    #region PgmPortSfpStatus
    /// <summary>
    /// OrientPGMBESPortSfpStatus 2020-11-25
    /// snmp를 사용하는 sfp 설정 page에서 사용
    /// </summary>
    public class PgmPortSfpStatus : PgmProtocol
	{
		/// <summary>
		/// Column of the SFP table, as SfpPortStatus.
		/// </summary>
		public enum Fields
		{
			/// <summary>
			/// Each value is copied from SfpPortStatus, so it matches that enum's column number;
			/// PartNumber takes the value of ProductName.
			/// </summary>
			BaudRate = SfpPortStatus.BaudRate,
			VendorName = SfpPortStatus.VendorName,
			VendorOUI = SfpPortStatus.VendorOUI,
			PartNumber = SfpPortStatus.ProductName,
			Revision = SfpPortStatus.Revision,
			WaveLength = SfpPortStatus.WaveLength,
			Serial = SfpPortStatus.Serial,
			DateCode = SfpPortStatus.DateCode,
			DiagMonMode = SfpPortStatus.DiagMonMode,
			EnhancedOpt = SfpPortStatus.EnhancedOpt
		}

		protected int DataOffset;
		protected int Port;
		/// <summary>
		/// Chooses how a column's reply is returned; the comparisons in ReadObject compare this
		/// field against typeof results.
		/// </summary>
		protected Type Type;

        /// <summary>
        /// 
        /// [입력인자: port 번호, 명령어 번호, 데이터 타입.]
        /// </summary>
        public PgmPortSfpStatus(int p, int d, Type t)
		{
			Port = p;
			DataOffset = d;
			Type = t;
		}
		protected override object ReadObject()
		{
			switch (DataOffset)
			{
				// Only these offsets are handled; as decimal, offset 221 is divided by 10 and 222
				// and 224 to 227 by 1000, so 3300 at 222 gives 3.3, while other offsets return the
				// raw number.
				case 10: case 12: case 20: case 37: case 40: case 56:
				case 60: case 68: case 84: case 92: case 93:
				case 220: case 221: case 222: case 223: case 224: case 225: case 226: case 227:
					// Speed, Distance, Quantity
					if (Type == typeof(int))
					{
						return (int)Con.SnmpGetIxneren($"1.1.50.2.1.{DataOffset}.{Port}", 1);
					}
					else if (Type == typeof(decimal))
					{
						decimal read = (int)Con.SnmpGetIxneren($"1.1.50.2.1.{DataOffset}.{Port}", 1);
						switch (DataOffset)
						{
							case 221: read = read / 10; break;
							case 222: case 224: case 225: case 226: case 227: read = read / 1000; break;
						}
						return read;
					}
					else if (Type == typeof(string))
					{
						// String columns pass an empty string, matching the string cast of the
						// result.
						return (string)Con.SnmpGetIxneren($"1.1.50.2.1.{DataOffset}.{Port}", "");
					}
					else if (Type == typeof(PortSfpBaudrate))
					{
						return (PortSfpBaudrate)(int)Con.SnmpGetIxneren($"1.1.50.2.1.{DataOffset}.{Port}", 1);
					}
					else if (Type == typeof(PortSfpBaudrateExt))
					{
						return (PortSfpBaudrateExt)(int)Con.SnmpGetIxneren($"1.1.50.2.1.{DataOffset}.{Port}", 1);
					}
					else if (Type == typeof(PortSfpState))
					{
						return (PortSfpState)(int)Con.SnmpGetIxneren($"1.1.50.2.1.{DataOffset}.{Port}", 1);
					}
					else if (Type == typeof(PortSfpDMIStatus))
					{
						return (PortSfpDMIStatus)(int)Con.SnmpGetIxneren($"1.1.50.2.1.{DataOffset}.{Port}", 1);
					}
					break;
			}
			// Unlisted offsets, or a Type matching none of the branches, return a boxed int 0.
			return 0;
		}
	}
    #endregion // PgmPortSfpStatus

    #region PgmPortStats6S

    public class PgmPortStats6S : PgmProtocol
    {
        protected int DataOffset;
        protected int Port;

        public PgmPortStats6S(int p, int d)
        {
            Port = p;
            DataOffset = d;
        }

        protected override object ReadObject()
        {
            var pkt = new List<byte>();
            // The request puts the offset before the port, the reverse of the other packet
            // classes; reply bytes 1 to 4 form a big-endian 32-bit value, so 0x00 0x01 0x02 0x03
            // gives 66051.
            pkt.Add(0xC3);
            pkt.Add((byte)DataOffset);
            pkt.Add((byte)Port);
            Con.ExchangePacket(pkt);
            // The result is an int, so a first reply byte of 0x80 or more gives a negative number.
            return (pkt[1] << 24 | pkt[2] << 16 | pkt[3] << 8 | pkt[4]);
        }
    }
    #endregion PgmPortStats6S


    #region PgmPortStatsSNMP

    public class PgmPortStatsSNMP : PgmProtocol
	{
		protected int DataOffset;
		protected int Port;
		public PgmPortStatsSNMP(int p, int d)
		{
			Port = p;
			DataOffset = d;
		}
		protected override object ReadObject()
		{
			switch (DataOffset)
			{
				case 2: case 4:
				case 6: case 7: case 8: case 9: case 10: case 11:
					// Only the listed columns send a get; any other offset returns 0 without a
					// request.
					return (int)Con.SnmpGetIxneren($"1.5.3.1.{DataOffset}.{Port}", 1);
			}
			return 0;
		}
	}
    #endregion // PgmPortStatsSNMP

}
