
/*
 * Declares an Obreto bus's serial settings as properties read and written through ReadProperty and
 * WriteProperty, each keyed by a lambda naming itself. With no access modifier, the class is
 * internal to its assembly. Besides Mode, Speed, DataBits, Parity and StopBits, it adds
 * ManualSpeed and CheckTimeout.
 */
namespace IXNEREN.Simuland4.Devices;

/// <summary>
/// Parametergruppe für alle COM-Schnittstellen, öffentlich, alle Parameter verfügbar
/// </summary>
class BusObretoD3V17Config : BusBaseConfig
{
	/// <summary>Interner Modus</summary>
	public BusModeObreto232V17 Mode
	{
		get { return (BusModeObreto232V17)ReadProperty(() => Mode); }
		set { WriteProperty(() => Mode, value); }
	}

	/// <summary>RS232 Speed</summary>
	public BusSpeed57k6 Speed
	{
		get { return (BusSpeed57k6)ReadProperty(() => Speed); }
		set { WriteProperty(() => Speed, value); }
	}

	/// <summary>Manuelle RS232 Speed</summary>
	[ValueMinValue(0)]
	[ValueMaxValue(115200)]
	public int ManualSpeed
	{
		// ManualSpeed is a free integer beside the enum Speed, bounded 0 to 115200 by its
		// attributes; this code does not link the two.
		get { return (int)ReadProperty(() => ManualSpeed); }
		set { WriteProperty(() => ManualSpeed, value); }
	}

	/// <summary>RS232 Databits</summary>
	[ValueMinValue(5)]
	[ValueMaxValue(9)]
	public int DataBits
	{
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

	/// <summary>Fullduplex-Timout</summary>
	[ValueMinValue(0)]
	[ValueMaxValue(60000)]
	public int CheckTimeout
	{
		// The 0 to 60000 range comes only from the attributes; the setter hands any int to
		// WriteProperty.
		get { return (int)ReadProperty(() => CheckTimeout); }
		set { WriteProperty(() => CheckTimeout, value); }
	}
}
