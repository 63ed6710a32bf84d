/*
 * Holds a bus port's speed, data bits and stop bits in the keyed property store.
 */
using DeviceGenerator;

namespace IXNEREN.Simuland4.Devices;

public class BusEipiConfig : BusBaseConfig
{
	/// <summary>RS232 Speed</summary>
	public BusSpeed57k6 Speed
	{
		get { return (BusSpeed57k6)ReadProperty(() => Speed); }
		set { WriteProperty(() => Speed, value); }
	}

	/// <summary>RS232 Databits</summary>
	[ValueMinValue(5)]
	[ValueMaxValue(9)]
	public int DataBits
	{
		get { return (int)ReadProperty(() => DataBits); }
		set { WriteProperty(() => DataBits, value); }
	}

	/// <summary>RS232 Stopbits</summary>
	[ValueMinValue(1)]
	[ValueMaxValue(2)]
	public int StopBits
	{
		// Unlike the BusStopBits enum in BusCommonConfig, stop bits here are a plain integer
		// limited to 1 or 2.
		get { return (int)ReadProperty(() => StopBits); }
		set { WriteProperty(() => StopBits, value); }
	}
}
