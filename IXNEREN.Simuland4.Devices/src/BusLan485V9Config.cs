namespace IXNEREN.Simuland4.Devices;

/// <summary>
/// Parametergruppe für 485Bus
/// Speed fix auf 19k2
/// DataBits: 5 6 7 8
/// StopBits: nur 1
/// Checktimeout: nicht benutzt
/// </summary>
public class BusLan485V9Config : BusBaseConfig
{
	/// <summary>Modus des 485-Ports</summary>
	public BusExpOffsetMode Mode
	{
		get { return (BusExpOffsetMode)ReadProperty(() => Mode); }
		set { WriteProperty(() => Mode, value); }
	}

	/// <summary>Portmode des 485-Ports</summary>
	public BusModeRingIo Port
	{
		// Port holds a BusModeRingIo value, separate from Mode.
		get { return (BusModeRingIo)ReadProperty(() => Port); }
		set { WriteProperty(() => Port, value); }
	}

	/// <summary>RS232 Datenrate</summary>
	public BusSpeed19k2 Speed
	{
		get { return (BusSpeed19k2)ReadProperty(() => Speed); }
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
}
