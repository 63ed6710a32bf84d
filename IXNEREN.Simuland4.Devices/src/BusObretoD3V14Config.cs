namespace IXNEREN.Simuland4.Devices;

/// <summary>
/// Parametergruppe für alle COM-Schnittstellen mit den üblichen OBRETO-Protokollen
/// Speed nicht änderbar
/// Datenbits: 5 7 8
/// Stopbits 1/2
/// </summary>
/// <remarks>
/// Gehört zum Modul Lan232Mini V.26 und kann bei AT-BAUD über die "Connect"-Funktion des SFC geändert werden.
/// Hat sonst keine weitere Funktionalität.
/// </remarks>
class BusObretoD3V14Config : BusBaseConfig
{
	/// <summary>RS232 Modus</summary>
	public BusModeLan232MiniV26 Mode
	{
		// Mode uses BusModeLan232MiniV26, the same mode type as the Lan232Mini V.26 bus configs.
		get { return (BusModeLan232MiniV26)ReadProperty(() => Mode); }
		set { WriteProperty(() => Mode, value); }
	}

	/// <summary>RS232 Speed</summary>
	public BusSpeed57k6 Speed
	{
		// Speed is chosen from the BusSpeed57k6 enum. No manual speed field exists here.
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
