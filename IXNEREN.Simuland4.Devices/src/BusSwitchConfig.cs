/*
 * Bus mode tables for switch models and versions, each giving a protocol name the number stored
 * for it. Later versions mostly add names at the end, but some insert them and shift the numbers,
 * so a value must be read with the enum of the matching version. Members with ValueReadOnly,
 * ValueDoNotDisplay or DisplayOnlyAtIndex still keep their slot in the numbering.
 */
using IXNEREN.Share;


namespace IXNEREN.Simuland4.Devices
{
    public enum BusModeSwitchEV20
    {
        Rs485 = 0,
        Expc = 1,
        Galaxy = 2,
        Dominus = 3
    }

    public enum BusModeSwitchEV22
    {
        Rs485 = 0,
        Expc = 1,
        Galaxy = 2,
        Dominus = 3,
        Peridect = 4,
        Cias = 5
    }

    public enum BusModeSwitchEV50
    {
        Rs485 = 0,
        [DisplayOnlyAtIndex(0)]
        Expc = 1,
        Galaxy = 2,
        Dominus = 3,
        Peridect = 4,
        Cias = 5,
        [ValueReadOnly]
        [ValueDoNotDisplay]
        Mios = 6,
        [ValueReadOnly]
        [ValueDoNotDisplay]
        Modbus = 7
    }

    public enum BusModeSwitchEcaV22
    {
        Rs485 = 0,
        Rs422 = 1,
        Expc = 2,
        Galaxy = 3,
        Dominus = 4,
        Peridect = 5,
        Paradox = 6,
        Cias = 7
    }

    /// <summary>
    /// Cias is 6 here but 7 in EcaV22, where 6 is Paradox.
    /// </summary>
    public enum BusModeSwitchEcaV24
    {
        Rs485 = 0,
        Rs422 = 1,
        Expc = 2,
        Galaxy = 3,
        Dominus = 4,
        Peridect = 5,
        Cias = 6,
        Apolo = 7,
        Gpp = 8
    }

    /// <summary>Nastavení módu pro 2 bus Switche</summary>
    public enum BusModeSwitchFV64
    {
        /// <summary>
        /// Implicit numbering runs from Rs485 = 0 to Modbus = 9, with Asset = 6, Asset_9600 = 7 and
        /// Mios = 8.
        /// </summary>
        Rs485,
        [DisplayOnlyAtIndex(0)]
        Expc,
        Galaxy,
        [ValueReadOnly]
        [ValueDoNotDisplay]
        Dominus,
        [ValueReadOnly]
        [ValueDoNotDisplay]
        Peridect,
        [ValueReadOnly]
        [ValueDoNotDisplay]
        Cias,
        Asset,
        Asset_9600,
        [ValueReadOnly]
        [ValueDoNotDisplay]
        Mios,
        [ValueReadOnly]
        [ValueDoNotDisplay]
        Modbus
    }

	/// <summary>Nastavení módu pro Bus switche</summary>
	public enum BusModeSwitchFV69
	{
		Rs485,
		[DisplayOnlyAtIndex(0)]
		Expc,
		Galaxy,
		[ValueReadOnly]
		[ValueDoNotDisplay]
		Dominus,
		[ValueReadOnly]
		[ValueDoNotDisplay]
		Peridect,
		[ValueReadOnly]
		[ValueDoNotDisplay]
		Cias,

		Asset,
		Asset_9600,
		/// <summary>
		/// The explicit 8 continues the implicit run after Asset_9600 = 7; it moves Mios to 9 and
		/// Modbus to 10, one higher than in FV64.
		/// </summary>
		Dominus3 = 0x08,
		[ValueReadOnly]
		[ValueDoNotDisplay]
		Mios = 0x09,
		[ValueReadOnly]
		[ValueDoNotDisplay]
		Modbus
	}

    /// <summary>
    /// Only two values, so Modbus is 1 here rather than 7 as in EV50.
    /// </summary>
    public enum BusModeSwitchGV09
    {
        Rs485 = 0,
        [ValueReadOnly]
        [ValueDoNotDisplay]
        Modbus = 1
    }

    public enum BusModeSwitchRseV20
    {
        Rs485 = 0,
        Rs232 = 1,
        Expc = 2,
        Galaxy = 3,
        Dominus = 4
    }

    public enum BusModeSwitchRseV21
    {
        Rs485 = 0,
        Rs232 = 1,
        Expc = 2,
        Galaxy = 3,
        Dominus = 4,
        Peridect485 = 5,
        Peridect232 = 6,
        Paradox = 7
    }

    /// <summary>
    /// Keeps the V21 numbers up to Peridect232 = 6, but 7 is Cias here and Paradox in V21.
    /// </summary>
    public enum BusModeSwitchRseV22
    {
        Rs485 = 0,
        Rs232 = 1,
        Expc = 2,
        Galaxy = 3,
        Dominus = 4,
        Peridect485 = 5,
        Peridect232 = 6,
        Cias = 7
    }

    public enum BusModeSwitchRseV50
    {
        Rs485 = 0,
        Rs232 = 1,
        Expc = 2,
        Galaxy = 3,
        Dominus = 4,
        Peridect = 5,
        Peridect232 = 6,
        Cias = 7,
        [ValueReadOnly]
        [ValueDoNotDisplay]
        Mios = 8
    }
}
