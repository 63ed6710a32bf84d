/*
 * Three-port variant of Device200M214E with no PoE. Index 0 gets a 1000T creator and indexes 1 and
 * 2 get 100Fx creators, each choosing its versioned class at 50.
 */
using System;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
	public class Device200M210E : Device200M214E
	{
		public Device200M210E() { }
		public Device200M210E(int v) : base(v) { }
		public Device200M210E(int v, string con) : base(v, con) { }
		public Device200M210E(int v, Connection con) : base(v, con) { }

		public override int TotalPorts { get { return 3; } }
		public override int TotalPoEPorts { get { return 0; } }

		protected override CfgCreatorPort NewPortCfgCreator(int idx)
		{
			var creator = (CfgCreatorPort)null;
			switch (idx)
			{
				case 0:
					if (Version >= 50) creator = new CfgCreatorPort1000T6097v050(idx, PortRemap);
					else creator = new CfgCreatorPort1000T6097(idx, PortRemap);
					break;
				case 1:
				case 2:
					if (Version >= 50)
						creator = new CfgCreatorPort100Fx6097v050(idx, PortRemap);
					else
						creator = new CfgCreatorPort100Fx6097(idx, PortRemap);
					break;
			}
			return creator;
		}
		protected override string[] PortNames { get { return new string[] { "P5", "P6", "P7", }; } }
		/// <summary>
		/// Names match Device200M210, but indexes 1 and 2 map to 5 and 4 rather than 9 and 8. This
		/// equals the last three entries of Device200M214E's remap.
		/// </summary>
		protected override int[] PortRemap { get { return new int[] { 10, 5, 4 }; } }
	}
}
