/*
 * Variant of Device20G2X116FuS320 whose behaviour turns on firmware version 69. From 69 it reports
 * eight PoE ports and sixteen IP watchdogs, and hands port creation to the inherited method. Below
 * 69 it reports neither and builds its own set of ports for indexes 0 to 18. It also narrows the
 * chip index table to eight entries and drops one PoE temperature sensor.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	class Device20G2X116FCuS320 : Device20G2X116FuS320, IXNEREN.Share.IPoePowerPerPortConfig
	{
		public Device20G2X116FCuS320() { }
		public Device20G2X116FCuS320(int v) : base(v) { }
		public Device20G2X116FCuS320(int v, String con) : base(v, con) { }
		public Device20G2X116FCuS320(int v, Connection con) : base(v, con) { }

		public override int TotalPoEPorts	{
			get	{
				if(Version >= 69)
					return 8;
				return 0;
			}
		}
		public override int TotalIpWatchdogs {
			get {
				if(Version >= 69)
					return 16;
				return 0;
			}
		}
		protected override CfgCreatorPort NewPortCfgCreator(int idx)
		{
			// The inherited method passes idx < TotalPoEPorts, which reads this class's value of
			// 8. So index 7 is built with PoE and index 8 is not.
			if(Version >= 69)
				return base.NewPortCfgCreator(idx);
			var creator = (CfgCreatorPort)null;
			switch (idx)
			{
				case 0:
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
				case 7:
					// Below 69, indexes 0 to 7 get the PoE flag true and a power-limit source,
					// while 8 to 15 get false and none. The class switches at version 67.
					if (Version >= 67)
						creator = new CfgCreatorPort100Tx2X124v067(idx, PortRemap, true) { PortPoePowerLimits = this };
					else
						creator = new CfgCreatorPort100Tx2X124v065(idx, PortRemap, true) { PortPoePowerLimits = this };
					break;
				case 8:
				case 9:
				case 10:
				case 11:
				case 12:
				case 13:
				case 14:
				case 15:
					if (Version >= 67) creator = new CfgCreatorPort100Tx2X124v067(idx, PortRemap, false);
					else creator = new CfgCreatorPort100Tx2X124v065(idx, PortRemap, false);
					break;
				case 16:
				case 17:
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
		/// <summary>
		/// Eight zeros place every PoE port on chip index 0. The inherited table is eight zeros
		/// followed by eight ones.
		/// </summary>
		protected override int[] UsemiChipIndexPerPort { get { return new int[] { 0, 0, 0, 0, 0, 0, 0, 0 }; } }
		protected override TemperatureSensors AvailableTemperatureSensors { get { return TemperatureSensors.PCB | TemperatureSensors.Chip | TemperatureSensors.PoE_Chip_1; } }
		protected override Fans AvailableFans { get { return Fans.Chip_Fan | Fans.PoE_Fan_1 | Fans.PoE_Fan_2; } }
	}
}
