namespace IXNEREN.Simuland4.Devices;

/// <summary>
/// OBRETO V.26 Schnittstelle.
/// </summary>
/// <remarks>
/// Gehört zum Modul Lan232Mini V.26 und kann bei AT-BAUD über die "Connect"-Funktion des SFC geändert werden.
/// Hat sonst keine weitere Funktionalität.
/// </remarks>
internal class BusMiniLan232V26Config : BusBaseConfig
{
	/// <summary>RS232 Modus</summary>
	public BusModeLan232MiniV26 Mode
	{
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
		get { return (int)ReadProperty(() => DataBits); }
		set { WriteProperty(() => DataBits, value); }
	}
}
