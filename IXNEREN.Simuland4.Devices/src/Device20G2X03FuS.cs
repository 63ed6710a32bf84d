/*
 * Five-port variant of Device2G2S03F2uS: three PoE copper ports and two SFP ports named X1 and X2.
 * Only X1 and X2 are offered for rings. Each PoE creator gets this device as PortPoePowerLimits,
 * and the device reports 95 per port and 150 for the chip.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	class Device20G2X03FuS : Device2G2S03F2uS
	{
		public Device20G2X03FuS() { }
		public Device20G2X03FuS(int v) : base(v) { }
		public Device20G2X03FuS(int v, String con) : base(v, con) { }
		public Device20G2X03FuS(int v, Connection con) : base(v, con) { }

		protected override CfgCreatorPort NewPortCfgCreator(int idx)
		{
			var creator = (CfgCreatorPort)null;
			switch (idx)
			{
				case 0:
				case 1:
				case 2:
					creator = new CfgCreatorPort100TxPoeuS6393(idx, PortRemap, PortPoeMType.HiPoE_PlusPlus);
					(creator as CfgCreatorPort100TxPoeuS6393).PortPoePowerLimits = this;
					break;
				case 3:
				case 4:
					if(Version >= 71) creator = new CfgCreatorPortSFP10G6393v071(idx, PortRemap);
					else creator = new CfgCreatorPortSFP10G6393v068(idx, PortRemap);
					break;
			}
			return creator;
		}
		protected override string[] PortNames { get { return new string[] { "P1", "P2", "P3", "X1", "X2" }; } }
		
		public override int MaxPoePowerOnPort { get { return 95; } }
		public override int TotalPoePowerOnChip { get { return 150; } }

		/// <summary>
		/// Three entries, all 0, one for each of the three PoE ports.
		/// </summary>
		protected override int[] UsemiChipIndexPerPort { get { return new int[] { 0, 0, 0 }; } }
		public override IXNEREN.Share.IxnerenRing[] PortsForRing { get { return PopulateRings(new String[] { "X1", "X2" }); } }
		protected override Fans AvailableFans { get { return Fans.Chip_Fan; } }
	}
}
