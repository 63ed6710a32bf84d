
namespace IXNEREN.Simuland4.Devices;

/// <summary>
/// Parametergruppe für 485Bus mit allen Parametern
/// </summary>
public class BusLan485V20Config : BusBaseConfig
{
	/// <summary>Modus des 485-Ports</summary>
	public BusModeLan485V20 Mode
	{
		get { return (BusModeLan485V20)ReadProperty(() => Mode); }
		set { WriteProperty(() => Mode, value); }
	}

	/// <summary>Mapping des Expansionbus</summary>
	public BusDevExpcMap DevExpcMap
	{
		// The cast needs a stored BusDevExpcMap value.
		get { return (BusDevExpcMap)ReadProperty(() => DevExpcMap); }
		set { WriteProperty(() => DevExpcMap, value); }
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
		get { return (int)ReadProperty(() => DataBits); }
		set { WriteProperty(() => DataBits, value); }
	}
}
