/*
 * Tables of bus protocol modes and baud rate choices for each model and version, each mapping a
 * name to the number stored for it. The same name often carries a different number from one table
 * to the next, so a stored number must be read with the enum for that exact model and version.
 * Members marked ValueReadOnly and ValueDoNotDisplay still keep their slot in the numbering.
 */
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    public enum BusModeObreto232V17
	{
		Rs232 = 0x00,
		Peridect232 = 0x01,
		[ValueReadOnly][ValueDoNotDisplay]  VAlert = 0x02,
		[ValueReadOnly][ValueDoNotDisplay]  Pelco = 0x03
	}

	public enum BusModeObretoV14
	{
		Rs485 = 0x00,
		Expc = 0x01,
		Galaxy = 0x02,
		Dominus = 0x03,
		Peridect = 0x04,
		Cias = 0x05,
		[ValueReadOnly][ValueDoNotDisplay] Mios = 0x06,
		[ValueReadOnly][ValueDoNotDisplay] Eza = 0x07,
		[ValueReadOnly][ValueDoNotDisplay] R62 = 0x08,
		[ValueReadOnly][ValueDoNotDisplay] VAlert = 0x09,
		[ValueReadOnly][ValueDoNotDisplay] Pelco = 0x0A,
		[ValueReadOnly][ValueDoNotDisplay] Modbus = 0x0B,
		[ValueReadOnly][ValueDoNotDisplay] Mamba = 0x0C,
		GSM = 0x0D
	}

	public enum BusModeLan232MiniV26
	{
		Rs232 = 0x00,
		Peridect232 = 0x01
	}

	public enum BusModeLan485MiniV29
	{
		Rs485 = 0x00,
		Expc = 0x01,
		Galaxy = 0x02,
		Dominus = 0x03,
		Peridect = 0x04,
		Cias = 0x05,
		Adpro = 0x06,
	}

	/// <summary>
	/// Extends V29 by adding Mios at 7; V35 then puts SPC at 7 and moves Mios to 8, so a stored 7
	/// means Mios here but SPC in V35.
	/// </summary>
	public enum BusModeLan485MiniV34
	{
		Rs485 = 0x00,
		Expc = 0x01,
		Galaxy = 0x02,
		Dominus = 0x03,
		Peridect = 0x04,
		Cias = 0x05,
		Adpro = 0x06,
		[ValueReadOnly][ValueDoNotDisplay] Mios = 0x07,
	}

	public enum BusModeLan485MiniV35
	{
		Rs485 = 0x00,
		Expc = 0x01,
		Galaxy = 0x02,
		Dominus = 0x03,
		Peridect = 0x04,
		Cias = 0x05,
		Adpro = 0x06,
		SPC = 0x07,
		[ValueReadOnly][ValueDoNotDisplay] Mios = 0x08,
		[ValueReadOnly][ValueDoNotDisplay] Eza = 0x09
	}

	/// <summary>
	/// Renumbered relative to V35: Galaxy is 1 here but 2 there, and Peridect moves from 4 to 6.
	/// </summary>
	public enum BusModeLan485MiniV41
	{
		Rs485 = 0x00,
		Galaxy = 0x01,                        // == Galaxy Auto (7-bit, no parity, 1 stop bit) == Galaxy 485 Basic Mode == Galaxy 485 Advanced Mode
		Asset = 0x02,                           // == ASSET - 9 bit RS-485 9600 bps
		Asset_9600 = 0x03,            // == ASSET 192 MNG (9600 baud rate for PARADOX Saint, Spectra)
		[ValueReadOnly][ValueDoNotDisplay] Dominus = 0x04,
		Dominus3 = 0x05,
		Peridect = 0x06,
		[ValueReadOnly][ValueDoNotDisplay] Modbus = 0x07,
	}

	/// <summary>
	/// Rs422 at 1 pushes Expc, Galaxy and Dominus one higher than in the Mini tables.
	/// </summary>
	public enum BusModeLan485V20
	{
        Rs485 = 0x00,
		Rs422 = 0x01,
		Expc = 0x02,
		Galaxy = 0x03,
		Dominus = 0x04,
	}

	public enum BusModeLan4B2MiniV39
	{
		Asset = 0x00,
		BUS2 = 0x01,
		[ValueReadOnly][ValueDoNotDisplay] Dominus = 0x02,
		Galaxy = 0x03,
		Peridect = 0x04,
		Rs485 = 0x05,
		[ValueReadOnly][ValueDoNotDisplay] Modbus = 0x06,
		[ValueReadOnly][ValueDoNotDisplay] Eza = 0x07
	}

	/// <summary>
	/// Reordered from V39: Rs485 goes from 5 to 0 and Asset from 0 to 3.
	/// </summary>
	public enum BusModeLan4B2MiniV41
	{
		Rs485 = 0x00,
		BUS2 = 0x01,
		Galaxy = 0x02,                                           // == Galaxy Auto ( 7-bit, no parity, 1 stop bit) == Galaxy 485 Basic Mode == Galaxy 485 Advanced Mode
		Asset = 0x03,                                         // == ASSET - 9 bit RS-485 9600 bps
		Asset_9600 = 0x04,                                     // == ASSET 192 MNG (9600 baud rate for PARADOX Saint, Spectra)
		[ValueReadOnly][ValueDoNotDisplay] Dominus = 0x05,
		Dominus3 = 0x06,
		Peridect = 0x07,
		[ValueReadOnly][ValueDoNotDisplay] Modbus = 0x08
	}

	/// <summary>{1200, 2400, 4800, 9600, 19200, 38400, 57600}.</summary>
	public enum BusSpeed57k6
	{
		/// <summary>
		/// The first five values are copied from BusSpeed19k2 (0 to 4), and Baud38400 and Baud57600
		/// follow by implicit increment as 5 and 6, so casting a BusSpeed19k2 value to this enum
		/// keeps its speed.
		/// </summary>
		Baud1200 = (int)BusSpeed19k2.Baud1200,
		Baud2400 = (int)BusSpeed19k2.Baud2400,
		Baud4800 = (int)BusSpeed19k2.Baud4800,
		Baud9600 = (int)BusSpeed19k2.Baud9600,
		Baud19200 = (int)BusSpeed19k2.Baud19200,
		Baud38400,
		Baud57600,
	}

	/// <summary>{1200, 2400, 4800, 9600, 19200}.</summary>
	public enum BusSpeed19k2
	{
		Baud1200 = 0,
		Baud2400,
		Baud4800,
		Baud9600,
		Baud19200,
	}

	public enum AppR62BusSpeed
	{
		/// <summary>
		/// Unlike BusSpeed19k2, baud values start at 1 and Baud1200 is 3; 0 is kept for Unknown.
		/// </summary>
		[ValueReadOnly][ValueDoNotDisplay]
		Unknown = 0x0,
		Baud300 = 0x1,
		Baud600 = 0x2,
		Baud1200 = 0x3,
		Baud2400 = 0x4,
		Baud4800 = 0x5,
		Baud9600 = 0x6,
		Baud19200 = 0x7
	}
}
