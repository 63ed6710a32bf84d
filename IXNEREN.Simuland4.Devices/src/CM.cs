using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>Standardní stavy PoE  Napájení.</summary>
    public enum PoeStatusState
    {
        /// <summary>Port "Inactive".</summary>
        Inactive,
        /// <summary>Port "Ok".</summary>
        Ok,
        /// <summary>Port "Fail".</summary>
        Fail,
        /// <summary>Port "Unsupported".</summary>
        Unsupported,
    }
    /// <summary> Pokud bude hardware "Ok", může mít u sebe volitelně info o tom, jaký typ zařízení je připojen.
    /// </summary>
    public enum PoeClassType
	{
		/// <summary>
		/// The values step by 3, so 1, 2, 4 and 5 have no name.
		/// </summary>
		type_1_2 = 0,		//type 1 a type 2 PoE 0.44W~15.4W
		type_3 = 3,		//type 3 PoE 15.4W~30W
		type_4 = 6,		//type 4 PoE 30W~60W
	}

}
