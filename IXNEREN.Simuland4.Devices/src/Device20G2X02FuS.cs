/*
 * Four-port variant of Device2G2S02F2uS: two PoE copper ports, P1 and P2, and two SFP ports, X1
 * and X2, cooled only by the chip fan. Each PoE creator is handed this device as
 * PortPoePowerLimits. The device reports 95 per port and 150 for the chip.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	class Device20G2X02FuS : Device2G2S02F2uS
	{
		public Device20G2X02FuS() { }
		public Device20G2X02FuS(int v) : base(v) { }
		public Device20G2X02FuS(int v, String con) : base(v, con) { }
		public Device20G2X02FuS(int v, Connection con) : base(v, con) { }

		protected override CfgCreatorPort NewPortCfgCreator(int idx)
		{
			var creator = (CfgCreatorPort)null;
			switch (idx)
			{
				case 0:
				case 1:
					creator = new CfgCreatorPort100TxPoeuS6393(idx, PortRemap, PortPoeMType.HiPoE_PlusPlus);
					(creator as CfgCreatorPort100TxPoeuS6393).PortPoePowerLimits = this;
					break;
				case 2:
				case 3:
					// The SFP ports switch from the v068 to the v071 creator at version 71.
					if (Version >= 71) creator = new CfgCreatorPortSFP10G6393v071(idx, PortRemap);
					else creator = new CfgCreatorPortSFP10G6393v068(idx, PortRemap);
					break;
			}
			return creator;
		}
		protected override string[] PortNames { get { return new string[] { "P1", "P2", "X1", "X2" }; } }

		public override int MaxPoePowerOnPort { get { return 95; } }
		public override int TotalPoePowerOnChip { get { return 150; } }

		protected override Fans AvailableFans { get { return Fans.Chip_Fan; } }
	}
}
