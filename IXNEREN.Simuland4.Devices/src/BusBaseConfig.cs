
/*
 * Sets up the bus port configuration bases. BusBaseConfig adds a hidden IndexName to the indexed
 * config and takes on the label and event interfaces. BusCommonConfig adds the full set of serial
 * line settings on top of that. Each setting is kept in the shared store through ReadProperty and
 * WriteProperty, keyed by the property itself, and is cast back to its declared type when read.
 */
namespace IXNEREN.Simuland4.Devices;

/// <summary>
/// Bus-Basisklasse für alle Busmodule mit Labels für Events im Client. 
/// </summary>
public class BusBaseConfig : IndexConfig, IIndexName, ILabel_BusPort, ILabel, IEvent_Bus
{
	/// <summary>
	/// IndexName starts as null and is not displayed.
	/// </summary>
	[ValueDoNotDisplay]
	public string IndexName { get; set; } = null;
}

/// <summary>
/// Basisklasse mit allen Busparametern.
/// </summary>
public abstract class BusCommonConfig : BusBaseConfig
{
	/// <summary>Bus-Baudrate</summary>
	[Order(20)]
	public BusSpeed57k6 Speed
	{
		get { return (BusSpeed57k6)ReadProperty(() => Speed); }
		set { WriteProperty(() => Speed, value); }
	}

	/// <summary>Manuell eingestellte Baudrate</summary>
	[Order(25)]
	[ValueMinValue(0)]
	[ValueMaxValue(115200)]
	public int ManualSpeed
	{
		// The attributes set the allowed range for a manually entered rate at 0 to 115200.
		get { return (int)ReadProperty(() => ManualSpeed); }
		set { WriteProperty(() => ManualSpeed, value); }
	}
	/// <summary>RS232 Datenbits</summary>
	[Order(30)]
	[ValueMinValue(5)]
	[ValueMaxValue(9)]
	public int DataBits
	{
		get { return (int)ReadProperty(() => DataBits); }
		set { WriteProperty(() => DataBits, value); }
	}
	/// <summary>RS232 Parität</summary>
	[Order(40)]
	public BusParity Parity
	{
		get { return (BusParity)ReadProperty(() => Parity); }
		set { WriteProperty(() => Parity, value); }
	}
	/// <summary>RS232 Stopbits</summary>
	[Order(50)]
	public BusStopBits StopBits
	{
		get { return (BusStopBits)ReadProperty(() => StopBits); }
		set { WriteProperty(() => StopBits, value); }
	}
	/// <summary>Checktimeout</summary>
	[Order(60)]
	[ValueMinValue(0)]
	[ValueMaxValue(60000)]
	public int CheckTimeout
	{
		// The attributes limit the check timeout to 0 to 60000.
		get { return (int)ReadProperty(() => CheckTimeout); }
		set { WriteProperty(() => CheckTimeout, value); }
	}
}
