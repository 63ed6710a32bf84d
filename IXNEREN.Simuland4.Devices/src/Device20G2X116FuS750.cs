/*
 * Nineteen-port variant of Device20G2X124FuS750: sixteen copper ports P1 to P16, SFP ports X1 and
 * X2, and a 1000T port G1. PoE ports are counted only from version 69, when TotalPoEPorts becomes
 * 16. Every copper creator receives this device as PortPoePowerLimits. UsemiChipIndexPerPort
 * assigns copper ports 1 to 8 to index 0 and ports 9 to 16 to index 1.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	class Device20G2X116FuS750 : Device20G2X124FuS750, IXNEREN.Share.IPoePowerPerPortConfig
	{
		public Device20G2X116FuS750() { }
		public Device20G2X116FuS750(int v) : base(v) { }
		public Device20G2X116FuS750(int v, String con) : base(v, con) { }
		public Device20G2X116FuS750(int v, Connection con) : base(v, con) { }

		public override int		TotalPorts		{							get { return 19; }		}
		public override int TotalPoEPorts {
			get {
				if(Version >= 69)
					return 16;
				return 0;
			}
		}
		protected override CfgCreatorPort NewPortCfgCreator(int idx)
		{
			var creator = (CfgCreatorPort)null;
			switch (idx)
			{
				case 00:
				case 01:
				case 02:
				case 03:
				case 04:
				case 05:
				case 06:
				case 07:
				case 08:
				case 09:
				case 10:
				case 11:
				case 12:
				case 13:
				case 14:
				case 15:
					// From version 69 the PoE flag is idx < TotalPoEPorts, read virtually. Here 16
					// makes all of 0 to 15 true, while a subclass reporting 8 limits PoE to 0 to
					// 7. Below 69 the flag is always true, even though TotalPoEPorts reports 0.
					if (Version >= 69)
						creator = new CfgCreatorPort100Tx2X124v067(idx, PortRemap, idx < this.TotalPoEPorts) { PortPoePowerLimits = this };
					else if (Version >= 67)
						creator = new CfgCreatorPort100Tx2X124v067(idx, PortRemap, true) { PortPoePowerLimits = this };
					else
						creator = new CfgCreatorPort100Tx2X124v065(idx, PortRemap, true) { PortPoePowerLimits = this };
					break;
				case 16:
				case 17:
					// The SFP creators change at versions 71 and 67, while G1 at index 18 changes
					// only at 67.
					if(Version >= 71) creator = new CfgCreatorPortSFP2X124v071(idx, PortRemap);
					else if (Version >= 67) creator = new CfgCreatorPortSFP2X124v067(idx, PortRemap);
					else creator = new CfgCreatorPortSFP2X124v065(idx, PortRemap);
					break;
				case 18:
					if (Version >= 67) creator = new CfgCreatorPort1000T2X124v067(idx, PortRemap, false);
					else creator = new CfgCreatorPort1000T2X124v065(idx, PortRemap);
					break;
			}
			return creator;
		}
		protected override string[]	PortNames		{							get { return new string[] { "P1", "P2", "P3", "P4", "P5", "P6", "P7", "P8", "P9", "P10", "P11", "P12", "P13", "P14", "P15", "P16", "X1", "X2", "G1", }; }		}
		protected override int[]	UsemiChipIndexPerPort {						get { return new int[] { 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1 }; } }
		protected override TemperatureSensors AvailableTemperatureSensors {		get { return TemperatureSensors.PCB | TemperatureSensors.Chip | TemperatureSensors.PoE_Chip_1 | TemperatureSensors.PoE_Chip_2; } }
		protected override Fans AvailableFans {										get { return Fans.Chip_Fan | Fans.PoE_Fan_1 | Fans.PoE_Fan_2; } }
	}
}
