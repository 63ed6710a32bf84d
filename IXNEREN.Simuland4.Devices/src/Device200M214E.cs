/*
 * Seven-port variant of Device2G214E named P1 to P7: four PoE copper ports, one 1000T port and two
 * fiber ports. NewPortCfgCreator picks each creator by testing version thresholds from highest to
 * lowest. PortRemap sends the seven indexes to 0, 1, 2, 3, 10, 5 and 4.
 */
using System;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
	public class Device200M214E : Device2G214E
	{
		public Device200M214E() { }
		public Device200M214E(int v) : base(v) { }
		public Device200M214E(int v, string con) : base(v, con) { }
		public Device200M214E(int v, Connection con) : base(v, con) { }

		public override int TotalPorts { get { return 7; } }

		protected override void InitConfig()
		{
			base.InitConfig();
		}

		protected override CfgCreatorPort NewPortCfgCreator(int idx)
		{
			var creator = (CfgCreatorPort)null;
			switch (idx)
			{
				case 0:
				case 1:
				case 2:
				case 3:
					// PoE thresholds are 57, 50, 23 and 20. For example, version 22 fails the
					// first three tests and gets the OldPoeStatus creator, while 23 gets the plain
					// v020 one.
					if (Version >= 57) creator = new CfgCreatorPort100TxPoe6097v057(idx, PortRemap, false);
					else if (Version >= 50) creator = new CfgCreatorPort100TxPoe6097v050(idx, PortRemap);
					else if (Version >= 23) creator = new CfgCreatorPort100TxPoe6097v020(idx, PortRemap);
					else if (Version >= 20) creator = new CfgCreatorPort100TxPoe6097v020OldPoeStatus(idx, PortRemap);
					else creator = new CfgCreatorPort100TxPoe6097(idx, PortRemap);
					break;
				case 4:
					// From version 57 every creator here takes an extra false argument that the
					// older classes do not have.
					if (Version >= 57) creator = new CfgCreatorPort1000T6097v057(idx, PortRemap, false);
					else if (Version >= 50) creator = new CfgCreatorPort1000T6097v050(idx, PortRemap);
					else creator = new CfgCreatorPort1000T6097(idx, PortRemap);
					break;
				case 5:
				case 6:
					if (Version >= 57) creator = new CfgCreatorPort100Fx6097V057(idx, PortRemap, false);
					else if (Version >= 50) creator = new CfgCreatorPort100Fx6097v050(idx, PortRemap);
					else creator = new CfgCreatorPort100Fx6097(idx, PortRemap);
					break;
			}
			return creator;
		}
		protected override string[] PortNames { get { return new string[] { "P1", "P2", "P3", "P4", "P5", "P6", "P7", }; } }
		protected override int[] PortRemap { get { return new int[] { 0, 1, 2, 3, 10, 5, 4 }; } }
	}
}
