/*
 * SFP baudrate codes: PortSfpBaudrateExt repeats PortSfpBaudrate's numbers up to 0x0F, and only
 * PortSfpBaudrate adds 0x19 and 0x67.
 */
using IXNEREN.Share;
using System;
using System.Linq;
using System.Net.Sockets;
using static System.Math;

#region For MII
namespace IXNEREN.Simuland4.Devices
{
	public enum PortSfpBaudrateExt
	{
		None = 0,
		Speed100Fx_1 = 0x01,
		Speed100Fx_2 = 0x02,
		Speed1000X_12 = 0x0C,
		Speed1000X_13 = 0x0D,
		Speed1000X_14 = 0x0E,
		Speed1000X_15 = 0x0F,
	}

	/// <summary>SFP Baudrate from /class/pgm/port_sfp/baudrate.</summary>
	public enum PortSfpBaudrate
	{
		None = 0,
		Speed100Fx_1 = 0x01,
		Speed100Fx_2 = 0x02,
		Speed1000X_12 = 0x0C,
		Speed1000X_13 = 0x0D,
		Speed1000X_14 = 0x0E,
		Speed1000X_15 = 0x0F,
		/// <summary>
		/// Suffixes match the decimal value: 0x19 is 25 and 0x67 is 103.
		/// </summary>
		Speed1000X_25 = 0x19,
		Speed10000X_103 = 0x67
	}
}
#endregion
