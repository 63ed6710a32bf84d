
/*
 * Holds one bus module's serial-port settings as properties stored through the base
 * configuration's ReadProperty and WriteProperty. Each accessor passes a lambda naming its own
 * property. Unlike the Obreto configs, it has no ManualSpeed or CheckTimeout.
 */
namespace IXNEREN.Simuland4.Devices;

/// <summary>
/// Parametergruppe für alle COM-Schnittstellen, öffentlich, alle Parameter verfügbar
/// </summary>
internal class BusMiniLan232V32Config : BusBaseConfig
{
	/// <summary>RS232 Modus</summary>
	public BusModeLan232MiniV26 Mode
	{
		// The getter casts whatever ReadProperty returns for this property to the mode enum.
		get { return (BusModeLan232MiniV26)ReadProperty(() => Mode); }
		set { WriteProperty(() => Mode, value); }
	}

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
		// The 5 to 9 range comes from the attributes; the setter passes any int on.
		get { return (int)ReadProperty(() => DataBits); }
		set { WriteProperty(() => DataBits, value); }
	}

	/// <summary>RS232 Parity</summary>
	public BusParity Parity
	{
		get { return (BusParity)ReadProperty(() => Parity); }
		set { WriteProperty(() => Parity, value); }
	}

	/// <summary>RS232 Stopbits</summary>
	public BusStopBits StopBits
	{
		get { return (BusStopBits)ReadProperty(() => StopBits); }
		set { WriteProperty(() => StopBits, value); }
	}
}
