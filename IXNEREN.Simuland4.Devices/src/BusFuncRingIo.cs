using IXNEREN.Share;


namespace IXNEREN.Simuland4.Devices
{
	/// <summary>Nastavení módu buz expandérů na 4 busech</summary>
	public enum BusFuncRingIo
    {
        /// <summary>
        /// Implicit values: Bus is 0, Expander is 1.
        /// </summary>
        Bus,
        Expander
    }
}
