/*
 * Overrides only port creation and remapping of Device2G214EPlus; the port count and names come
 * from that base. Copper ports 0 to 3 use PoE+ creators, index 4 is 1000T, and 5 and 6 are fiber.
 */
using System;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
	public class Device200M214EPlus : Device2G214EPlus
	{
		public Device200M214EPlus() { }
		public Device200M214EPlus(int v) : base(v) { }
		public Device200M214EPlus(int v, string con) : base(v, con) { }
		public Device200M214EPlus(int v, Connection con) : base(v, con) { }

		protected override CfgCreatorPort NewPortCfgCreator(int idx)
		{
			var creator = (CfgCreatorPort)null;
			switch (idx)
			{
				case 0:
				case 1:
				case 2:
				case 3:
					// Below version 24 the copper ports fall back to CfgCreatorPort100TxPoe6097,
					// which has no Plus in its name.
					if (Version >= 57) creator = new CfgCreatorPort100TxPoePlus6097v057(idx, PortRemap);
					else if (Version >= 50) creator = new CfgCreatorPort100TxPoePlus6097v050(idx, PortRemap);
					else if (Version >= 24) creator = new CfgCreatorPort100TxPoePlus6097v024(idx, PortRemap);
					else creator = new CfgCreatorPort100TxPoe6097(idx, PortRemap);
					break;
				case 4:
					// The 1000T port has the finest split: 57, 55, 54 and 50 each select their own
					// class. So version 54 gets v054, and 56 gets v055.
					if (Version >= 57) creator = new CfgCreatorPort1000T6097v057(idx, PortRemap, false);
					else if (Version >= 55) creator = new CfgCreatorPort1000T6097v055(idx, PortRemap);
					else if (Version >= 54) creator = new CfgCreatorPort1000T6097v054(idx, PortRemap);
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
		/// <summary>
		/// Same mapping as Device200M214E: index 4 goes to 10, and the fiber ports go to 5 and 4.
		/// </summary>
		protected override int[] PortRemap { get { return new int[] { 0, 1, 2, 3, 10, 5, 4 }; } }
	}
}
