/*
 * Narrows Device200M214E to three ports named P1, P6 and P7, remapped to 0, 5 and 4. Only the
 * first port is PoE.
 */
using System;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
	public class Device200M201E : Device200M214E
	{
		public Device200M201E() { }
		public Device200M201E(int v) : base(v) { }
		public Device200M201E(int v, string con) : base(v, con) { }
		public Device200M201E(int v, Connection con) : base(v, con) { }

		public override int TotalPorts { get { return 3; } }
		public override int TotalPoEPorts { get { return 1; } }

		protected override CfgCreatorPort NewPortCfgCreator(int idx)
		{
			var creator = (CfgCreatorPort)null;
			switch (idx)
			{
				case 0:
					// Index 0 is the PoE copper port, with separate creators for versions 50 and
					// up, 20 to 49, and below 20. Indexes 1 and 2 are fiber and split only at 50.
					if (Version >= 50) creator = new CfgCreatorPort100TxPoe6097v050(idx, PortRemap);
					else if (Version >= 20) creator = new CfgCreatorPort100TxPoe6097v020(idx, PortRemap);
					else creator = new CfgCreatorPort100TxPoe6097(idx, PortRemap);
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
		protected override string[] PortNames { get { return new string[] { "P1", "P6", "P7", }; } }
		protected override int[] PortRemap { get { return new int[] { 0, 5, 4 }; } }
	}
}
