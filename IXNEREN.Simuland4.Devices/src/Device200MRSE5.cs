/*
 * Same shape as Device200MRSE4: a single port P5 mapped to 5, no mirroring, and ring entries
 * removed once the base configuration is built.
 */
using System;
using System.Linq;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
	class Device200MRSE5 : Device200MRSE6
	{
		public Device200MRSE5() : base() { }
		public Device200MRSE5(int v) : base(v) { }
		public Device200MRSE5(int v, String con) : base(v, con) { }
		public Device200MRSE5(int v, Connection con) : base(v, con) { }
		
		protected override bool EnabledMirror { get { return false; } }

		protected override void InitConfig()
		{
			base.InitConfig();

			// OfType followed by Single requires exactly one RingBaseConfig, and from version 40
			// exactly one RingTrapTableConfig, or InitConfig throws.
			Configs.Remove(Configs.OfType<RingBaseConfig>().Single());
			if (Version >= 40)
				Configs.Remove( Configs.OfType<RingTrapTableConfig>().Single());
		}

		public override int TotalPorts { get { return 1; } }
		protected override string[] PortNames { get { return new string[] { "P5" }; } }
		protected override int[] PortRemap { get { return new int[] { 5 }; } }
		public override IXNEREN.Share.IxnerenRing[] PortsForRing { get { return PopulateRings(); } }
	}
}
