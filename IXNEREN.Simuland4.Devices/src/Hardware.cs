namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// The numeric values match HardwareCpuType: 0x1EDF, 0x1EE0, 0x1EDC, 0x1EDD, 0xA5 and 0xC05.
    /// Casting between the two enums keeps the model.
    /// </summary>
    public enum HwModel
	{
		[IXNEREN.Share.StringNameAttribute( "ATSAMA5xx" )] Dev0165 = 0xA5,
		[IXNEREN.Share.StringNameAttribute( "0256" )] Dev0256 = 0x1EDF,
		[IXNEREN.Share.StringNameAttribute( "1256" )] Dev1256 = 0x1EE0,
		[IXNEREN.Share.StringNameAttribute( "0512" )] Dev0512 = 0x1EDC,
		[IXNEREN.Share.StringNameAttribute( "1512" )] Dev1512 = 0x1EDD,
		[IXNEREN.Share.StringNameAttribute( "ARMv7" )] ARMv7 = 0xC05, //Code for upcoming CPUs on ARM v7
		/// <summary>
		/// DevNevim is -2 and Zero is 0. Neither has a counterpart in HardwareCpuType, except that
		/// Zero matches Unknown = 0.
		/// </summary>
		[IXNEREN.Share.StringNameAttribute( "!!!" )] DevNevim = -2,
		[IXNEREN.Share.StringNameAttribute( "-" )] Zero = 0,
	}

	/// <summary>Reports HW CPU type as a number this software undestands.</summary>
	public enum HardwareCpuType
	{
		Unknown = 0,
		_0256 = 0x1EDF,
		_1256 = 0x1EE0,
		_0512 = 0x1EDC,
		_1512 = 0x1EDD,
		_ATSAMA5xx = 0xA5,
		_ARMv7 = 0xC05, //Code for upcoming CPUs on ARM v7
	}
}
