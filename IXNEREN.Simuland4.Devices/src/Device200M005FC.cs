/*
 * Describes a five-port device built on Device2G2S03FC. After the base configuration is built,
 * InitConfig removes the topology-mode entries and adds one from a creator made with a false flag.
 * It also strips every ring configuration, trap table and ring status entry. The device reports no
 * PoE ports, inputs, outputs or buses. Each port's creator is chosen by Version, and PortRemap
 * depends on UseUNI.
 */
using System;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
	class Device200M005FC : Device2G2S03FC
	{
		public Device200M005FC() { }
		public Device200M005FC(int v) : base(v) { }
		public Device200M005FC(int v, string con) : base(v, con) { }
		public Device200M005FC(int v, Connection con) : base(v, con) { }

		protected override void InitConfig()
		{
			base.InitConfig();

			// RemoveAll matches subclasses too, so every topology-mode entry left by
			// base.InitConfig goes before the creator below adds its own.
			Configs.RemoveAll(x => x is TopologyModeBaseConfig);
			var trmh = new CfgCreatorTopologyMode(false);
			AddFromCreator(trmh);
			Configs.RemoveAll(x => x is RingBaseConfig);
			Configs.RemoveAll(x => x is RingTrapTableConfig);
			Configs.RemoveAll(x => x is RingBaseStatus);
		}

		public override int TotalPorts { get { return 5; } }
		public override int TotalPoEPorts { get { return 0; } }

		protected override int TotalOutputsDev { get { return 0; } }
		protected override int TotalInputsDev { get { return 0; } }
		public override int TotalBuses { get { return 0; } }

		protected override CfgCreatorPort NewPortCfgCreator(int idx)
		{
			var creator = (CfgCreatorPort)null;
			switch (idx)
			{
				case 0:
				case 1:
				case 2:
				case 3:
				case 4:
					// Thresholds are tested from the highest down: 73 and above gets the UNI
					// creator, 64 to 72 the v064 one, and 60 to 63 or exactly -1 the v057 one. Any
					// other version throws, so InitConfig fails for it.
					if (Version >= 73)
						creator = new CfgCreatorPort100Tx6097v064_UNI(idx, PortRemap);
					else if (Version >= 64)
						creator = new CfgCreatorPort100Tx6097v064(idx, PortRemap);
					else if (Version >= 60 || Version == -1)
						creator = new CfgCreatorPort100Tx6097v057(idx, PortRemap);
					else
						throw new NotImplementedException("File: " + new System.Diagnostics.StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new System.Diagnostics.StackTrace(true).GetFrame(0).GetFileLineNumber());
					break;
			}
			return creator;
		}
		protected override string[] PortNames { get { return new string[] { "P1", "P2", "P3", "P4", "P5" }; } }
		/// <summary>
		/// Without UNI the order is reversed: index 0 (P1) maps to 5 and index 4 (P5) maps to 1.
		/// </summary>
		protected override int[] PortRemap { get { return UseUNI ? PortRemapUni : new int[] { 5, 4, 3, 2, 1 }; } }
		public override IXNEREN.Share.IxnerenRing[] PortsForRing { get { return PopulateRings(); } }
	}
}
