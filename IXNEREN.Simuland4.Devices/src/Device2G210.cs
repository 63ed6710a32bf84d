/*
 * Describes a three-port device based on Device200M214. It overrides the port count, names and
 * remap, and picks each port's config creator by index, using the v050 creator classes whenever
 * Version is at least 50.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	/// <summary>
	/// Описывает устройство <b>IXNEREN 2G210</b>.
	/// </summary>
	public class Device2G210 : Device200M214
	{
		public Device2G210()
		{
		}

		public Device2G210(int v) : base(v)
		{
		}

		public Device2G210(int v, string con) : base(v, con)
		{
		}

		public Device2G210(int v, Connection con) : base(v, con)
		{
		}

		public override int TotalPorts => 3;

		protected override CfgCreatorPort NewPortCfgCreator(int idx)
		{
			CfgCreatorPort value = null;

			switch (idx)
			{
				case 0:
					if (Version >= 50)
						value = new CfgCreatorPort1000T6097v050(idx, PortRemap);
					else
						value = new CfgCreatorPort1000T6097(idx, PortRemap);
					value.HasRateLimit = false;
					break;

				case 1:
				case 2:
					if (Version >= 50)
						value = new CfgCreatorPort100Fx6097v050(idx, PortRemap);
					else
						value = new CfgCreatorPort100Fx6097(idx, PortRemap);
					// Ports 1 and 2 leave HasRateLimit at whatever the creator sets; only port 0
					// clears it.
					break;
			}

			// Indexes outside 0..2 return null.
			return value;
		}

		protected override string[] PortNames => new string[] { "P5", "P6", "P7" };

		/// <summary>
		/// Names and remap pair by position: P5→10, P6→9, P7→8, the same values that Device2G214
		/// gives those names.
		/// </summary>
		protected override int[] PortRemap => new int[] { 10, 9, 8 };
	}
}
