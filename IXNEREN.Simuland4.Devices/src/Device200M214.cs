/*
 * Seven-port model that keeps the Device2G214 setup and changes only the port count and which
 * template each port index gets. Firmware version 50 is the only threshold, and PortNames and
 * PortRemap come unchanged from the base.
 */
using System;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
	public class Device200M214 : Device2G214
	{
		public Device200M214() { }
		public Device200M214(int v) : base(v) { }
		public Device200M214(int v, string con) : base(v, con) { }
		public Device200M214(int v, Connection con) : base(v, con) { }
		public override int TotalPorts { get { return 7; } }

		/// <summary>
		/// Copper and gigabit ports have rate limiting turned off; the fibre ports keep the
		/// template's default.
		/// </summary>
		protected override CfgCreatorPort NewPortCfgCreator(int idx)
		{
			var creator = (CfgCreatorPort)null;
			switch (idx)
			{
				case 0:
				case 1:
				case 2:
				case 3:
					if (Version >= 50) creator = new CfgCreatorPort100Tx6097v050(idx, PortRemap);
					else creator = new CfgCreatorPort100Tx6097(idx, PortRemap);
					// This line runs after either branch, so rate limiting is off whichever
					// version picked the template.
					creator.HasRateLimit = false;
					break;
				case 4:
					if (Version >= 50) creator = new CfgCreatorPort1000T6097v050(idx, PortRemap);
					else creator = new CfgCreatorPort1000T6097(idx, PortRemap);
					creator.HasRateLimit = false;
					break;
				// Indexes 5 and 6 are the last ports. Any index from 7 up returns null.
				case 5:
				case 6:
					if (Version >= 50)
						creator = new CfgCreatorPort100Fx6097v050(idx, PortRemap);
					else
						creator = new CfgCreatorPort100Fx6097(idx, PortRemap);
					break;
			}
			return creator;
		}
	}
}
