/*
 * Three port accessors share one packet format. A read is (0x43, selector, port) and returns a
 * big-endian 16-bit value in reply bytes 1 and 2; a write is (0x42, selector, port, high byte, low
 * byte). Setting selectors are 0xF0 plus the field, and status selectors are 0xE0 plus the field.
 * PgmPort10S covers power-down and link, PgmPort10SControl covers the full set of settings, and
 * PgmPort10SStatus reads status only. Booleans are coded as 1 and 2, not 1 and 0, and which code
 * means true differs by field.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	public class PgmPort10S : PgmProtocol
	{
		/// <summary>
		/// Selector added to 0xF0.
		/// </summary>
		public enum Fields
		{
			PowerDown = 0x00,
			Link = 0x01
		}

		protected int DataOffset;
		protected int Port;

		/// <summary>
		/// d is the selector offset from Fields, so Fields.Link gives selector byte 0xF1.
		/// </summary>
		public PgmPort10S(int p, int d)
		{
			Port = p;
			this.DataOffset = d;
		}

		/// <summary>
		/// データ読込
		/// </summary>
		protected override object ReadObject()
		{
			List<byte> v = new List<byte>();
			v.Add(0x43);
			v.Add((byte)(0xF0 + this.DataOffset));
			v.Add((byte)this.Port);
			Con.ExchangePacket(v);
			// Bytes 0x00, 0x02 give 2.
			int n = v[0x01] << 8 | v[0x02];
			switch (this.DataOffset)
			{
				default: return null;
				case 0x00:
					// Power-down is on when the value is 2.
					return n == 2;
				case 0x01:
					// Link is up when the value is 1. The write below leaves this field alone.
					return n == 1;
			}
		}

		/// <summary>
		/// データ書込
		/// </summary>
		protected override void WriteObject(object o)
		{
			List<byte> v = new List<byte>();
			int n = 0;
			switch (this.DataOffset)
			{
				default: return;
				case 0x00:
					// true is sent as 2 and false as 1, the same coding the read uses.
					n = (bool)o ? 2 : 1;
					break;
			}
			v.Add(0x42);
			v.Add((byte)(0xF0 + this.DataOffset));
			v.Add((byte)this.Port);
			// The value goes out big-endian, so n = 2 is sent as 0x00, 0x02.
			v.Add((byte)(n >> 8 & 0xff));
			v.Add((byte)(n & 0xff));
			Con.ExchangePacket(v);
		}
	}
	public class PgmPort10SControl : PgmProtocol
	{
		/// <summary>
		/// Selector added to 0xF0.
		/// </summary>
		public enum Fields
		{
			PowerDown = 0x00,
			Mdi = 0x01,
			AutoNeg = 0x02,
			Advertise1000Fdx = 0x03,
			Advertise1000Hdx = 0x04,
			Advertise100Fdx = 0x05,
			Advertise100Hdx = 0x06,
			Advertise10Fdx = 0x07,
			Advertise10Hdx = 0x08,
			ForcedSpeed = 0x09,
			SfpCompatibility = 0x0A
		}

		protected int DataOffset;
		protected int Port;

		public PgmPort10SControl(int p, int d)
		{
			Port = p;
			this.DataOffset = d;
		}

		/// <summary>
		/// データ読込
		/// </summary>
		protected override object ReadObject()
		{
			List<byte> v = new List<byte>();
			v.Add(0x43);
			v.Add((byte)(0xF0 + this.DataOffset));
			v.Add((byte)this.Port);
			Con.ExchangePacket(v);
			int n = v[0x01] << 8 | v[0x02];
			switch (this.DataOffset)
			{
				default: return null;
				case 0x00:
					// Same power-down coding as PgmPort10S: 2 means on.
					return n == 2;
				case 0x01:
					// Codes 1, 2 and 3 map to forced MDI, forced MDI-X and auto. Any other code
					// also reads as AutoMDI.
					switch (n)
					{
						case 0x01:
							return PortMDIControl.ForceMDI;
						case 0x02:
							return PortMDIControl.ForceMDIX;
						case 0x03:
							return PortMDIControl.AutoMDI;
						default:
							return PortMDIControl.AutoMDI;
					}
				case 0x02:
					// For auto-negotiation and the six advertise flags, 1 means enabled, which is
					// the opposite of power-down.
					return n == 1;
				case 0x03:
				case 0x04:
				case 0x05:
				case 0x06:
				case 0x07:
				case 0x08:
					return n == 1;
				case 0x09:
					// Codes 1 to 6 pair with the speeds from 10 to 1000, full duplex before half.
					// Unknown codes read as null.
					switch (n)
					{
						case 0x01:
							return PortSpeed1000T.Speed10Fdx;
						case 0x02:
							return PortSpeed1000T.Speed10Hdx;
						case 0x03:
							return PortSpeed1000T.Speed100Fdx;
						case 0x04:
							return PortSpeed1000T.Speed100Hdx;
						case 0x05:
							return PortSpeed1000T.Speed1000Fdx;
						case 0x06:
							return PortSpeed1000T.Speed1000Hdx;
						default:
							return null;
					}
				case 0x0A:
					// The request is still sent, but the reply is ignored and Auto is always
					// returned.
					return PortSfpCompatibility.Auto;
			}
		}

		/// <summary>
		/// データ書込
		/// </summary>
		protected override void WriteObject(object o)
		{
			List<byte> v = new List<byte>();
			int n = 0;
			switch (this.DataOffset)
			{
				// Unknown fields return before any packet is built.
				default: return;
				case 0x00:
					n = (bool)o ? 2 : 1;
					break;
				case 0x01:
					switch ((PortMDIControl)o)
					{
						// An unlisted enum value sends nothing.
						default:
							return;
						case PortMDIControl.ForceMDI:
							n = 0x01;
							break;
						case PortMDIControl.ForceMDIX:
							n = 0x02;
							break;
						case PortMDIControl.AutoMDI:
							n = 0x03;
							break;
					}
					break;
				case 0x02:
					// Enabled is sent as 1 and disabled as 2.
					n = (bool)o ? 1 : 2;
					break;
				case 0x03:
				case 0x04:
				case 0x05:
				case 0x06:
				case 0x07:
				case 0x08:
					n = (bool)o ? 1 : 2;
					break;
				case 0x09:
					switch ((PortSpeed1000T)o)
					{
						default:
							return;
						case PortSpeed1000T.Speed10Fdx:
							n = 0x01;
							break;
						case PortSpeed1000T.Speed10Hdx:
							n = 0x02;
							break;
						case PortSpeed1000T.Speed100Fdx:
							n = 0x03;
							break;
						case PortSpeed1000T.Speed100Hdx:
							n = 0x04;
							break;
						case PortSpeed1000T.Speed1000Fdx:
							n = 0x05;
							break;
						case PortSpeed1000T.Speed1000Hdx:
							n = 0x06;
							break;
					}
					break;
				case 0x0A:
					switch ((PortSfpCompatibility)o)
					{
					}
					// SFP compatibility is never written: the method returns before sending.
					return;
			}
			// ForcedSpeed (0x09) with Speed100Fdx sends 0x42, 0xF9, port, 0x00, 0x03.
			v.Add(0x42);
			v.Add((byte)(0xF0 + this.DataOffset));
			v.Add((byte)this.Port);
			v.Add((byte)(n >> 8 & 0xff));
			v.Add((byte)(n & 0xff));
			Con.ExchangePacket(v);
		}
	}
	public class PgmPort10SStatus : PgmProtocol
	{
		/// <summary>
		/// Selector added to 0xE0.
		/// </summary>
		public enum Fields
		{
			Link = 0x00,
			Mdi = 0x01,
			AnDone = 0x02,
			Speed = 0x03,
			SfpModule = 0x04
		}

		protected int DataOffset;
		protected int Port;

		public PgmPort10SStatus(int p, int d)
		{
			Port = p;
			this.DataOffset = d;
		}

		/// <summary>
		/// データ読込
		/// </summary>
		protected override object ReadObject()
		{
			List<byte> v = new List<byte>();
			v.Add(0x43);
			// Status fields use 0xE0 as the base, so Fields.Speed gives selector 0xE3.
			v.Add((byte)(0xE0 + this.DataOffset));
			v.Add((byte)this.Port);
			Con.ExchangePacket(v);
			int n = v[0x01] << 8 | v[0x02];
			switch (this.DataOffset)
			{
				default: return null;
				case 0x00:
					// Link is up only when the value is 1.
					return n == 1;
				case 0x01:
					// 2 means MDI-X, while 1 and any other code read as MDI.
					switch (n)
					{
						case 0x01:
							return PortMDIStatus.MDI;
						case 0x02:
							return PortMDIStatus.MDIX;
						default:
							return PortMDIStatus.MDI;
					}
				case 0x02:
					// Auto-negotiation is done when the value is 1.
					return n == 1;
				case 0x03:
					// Uses the same speed codes as the ForcedSpeed setting.
					switch (n)
					{
						case 0x01:
							return PortSpeed1000T.Speed10Fdx;
						case 0x02:
							return PortSpeed1000T.Speed10Hdx;
						case 0x03:
							return PortSpeed1000T.Speed100Fdx;
						case 0x04:
							return PortSpeed1000T.Speed100Hdx;
						case 0x05:
							return PortSpeed1000T.Speed1000Fdx;
						case 0x06:
							return PortSpeed1000T.Speed1000Hdx;
						default:
							return null;
					}
				case 0x04:
					// 6 means a 100FX module and 8 a 1000X module. Any other value reads as None.
					switch (n)
					{
						case 6:
							return SfpMode.Sfp100FX;
						case 8:
							return SfpMode.Sfp1000X;
						default:
							return SfpMode.None;
					}
			}
		}

		/// <summary>
		/// データ書込
		/// </summary>
		protected override void WriteObject(object o)
		{
		}
	}
}
