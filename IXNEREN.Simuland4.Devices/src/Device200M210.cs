/*
 * Three-port variant of Device200M214 named P5, P6 and P7, remapped to 10, 9 and 8. Index 0 is a
 * 1000T port, and indexes 1 and 2 are 100Fx ports. Every creator switches class at version 50.
 */
using System;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
	public class Device200M210 : Device200M214
	{
		public Device200M210() { }
		public Device200M210(int v) : base(v) { }
		public Device200M210(int v, string con) : base(v, con) { }
		public Device200M210(int v, Connection con) : base(v, con) { }

		public override int TotalPorts { get { return 3; } }

		protected override CfgCreatorPort NewPortCfgCreator(int idx)
		{
			var creator = (CfgCreatorPort)null;
			switch (idx)
			{
				case 0:
					if (Version >= 50) creator = new CfgCreatorPort1000T6097v050(idx, PortRemap);
					else creator = new CfgCreatorPort1000T6097(idx, PortRemap);
					// Rate limiting is turned off for the 1000T port only. Both branches above
					// assign creator, so it is never null here.
					creator.HasRateLimit = false;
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
		protected override int[] PortRemap { get { return new int[] { 10, 9, 8 }; } }
	}
}
