/*
 * Overrides port creation and remapping of Device2G204ECB, leaving its port count and names as
 * they are. Indexes 0 to 3 become 100TxPoe ports and 4 to 5 become 100Fx ports, with versioned
 * classes from 50.
 */
using System;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
	public class Device200M204ECB : Device2G204ECB
	{
		public Device200M204ECB() { }
		public Device200M204ECB(int v) : base(v) { }
		public Device200M204ECB(int v, string con) : base(v, con) { }
		public Device200M204ECB(int v, Connection con) : base(v, con) { }

		protected override CfgCreatorPort NewPortCfgCreator(int idx)
		{
			var creator = (CfgCreatorPort)null;
			switch (idx)
			{
				case 0:
				case 1:
				case 2:
				case 3:
					if (Version >= 50) creator = new CfgCreatorPort100TxPoe6097v050(idx, PortRemap);
					else creator = new CfgCreatorPort100TxPoe6097v020(idx, PortRemap);
					break;
				case 4:
				case 5:
					if (Version >= 50)
						creator = new CfgCreatorPort100Fx6097v050(idx, PortRemap);
					else
						creator = new CfgCreatorPort100Fx6097(idx, PortRemap);
					break;
			}
			return creator;
		}
		/// <summary>
		/// Copper indexes map to themselves; fiber indexes 4 and 5 map to 6 and 7.
		/// </summary>
		protected override int[] PortRemap { get { return new int[] { 0, 1, 2, 3, 6, 7 }; } }
	}
}
