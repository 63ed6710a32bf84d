using System;

namespace IXNEREN.Simuland4.Devices
{
	/// <summary>
	/// Adds only constructors to Device20G2X116FuS750, inheriting its ports, PoE counts, sensors
	/// and fans.
	/// </summary>
	class Device20G2X116FuS320 : Device20G2X116FuS750, IXNEREN.Share.IPoePowerPerPortConfig
	{
		public Device20G2X116FuS320() { }
		public Device20G2X116FuS320(int v) : base(v) { }
		public Device20G2X116FuS320(int v, String con) : base(v, con) { }
		public Device20G2X116FuS320(int v, Connection con) : base(v, con) { }
	}
}
