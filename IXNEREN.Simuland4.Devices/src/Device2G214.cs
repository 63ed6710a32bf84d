/*
 * Describes a seven-port ring switch. It overrides the port count, names, remap and ring ports. It
 * trims the base configuration for early versions and picks each port's config creator by index,
 * using the v050 creator classes whenever Version is at least 50. Device2G014 derives from this
 * class and so inherits the InitConfig rule.
 */
using System;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
	/// <summary>
	/// Описывает устройство <b>IXNEREN 2G214</b>.
	/// </summary>
	public class Device2G214 : DeviceIxnerenSwitchRing
	{
		public Device2G214()
		{
		}

		public Device2G214(int v) : base(v)
		{
		}

		public Device2G214(int v, string con) : base(v, con)
		{
		}

		public Device2G214(int v, Connection con) : base(v, con)
		{
		}

		public override int TotalPorts => 7;

		protected override void InitConfig()
		{
			base.InitConfig();
			// When Version is below 10, every PortStats6097Status entry added by base.InitConfig
			// is removed. ToArray copies the matches first, so Configs is not changed while it is
			// being enumerated.
			if (Version < 10)
				foreach (var cfg in Configs.OfType<PortStats6097Status>().ToArray())
					Configs.Remove(cfg);
		}

		protected override CfgCreatorPort NewPortCfgCreator(int idx)
		{
			CfgCreatorPort value = null;

			switch (idx)
			{
				case 0:
				case 1:
				case 2:
				case 3:
					if (Version >= 50)
						value = new CfgCreatorPort100Tx6097v050(idx, PortRemap);
					else
						value = new CfgCreatorPort100Tx6097(idx, PortRemap);
					value.HasRateLimit = false;
					break;

				case 4:
					if (Version >= 50)
					{
						value = new CfgCreatorPort1000T6097v050(idx, PortRemap);
					}
					else
					{
						value = new CfgCreatorPort1000T6097(idx, PortRemap);
					}
					value.HasRateLimit = false;
					break;

				// Indexes 5 and 6 (P6 and P7, remap 9 and 8) are the ring ports and keep
				// HasRateLimit as the creator sets it.
				case 5:
				case 6:
					if (Version >= 50)
					{
						value = new CfgCreatorPort1000X6097v050(idx, PortRemap);
					}
					else
					{
						value = new CfgCreatorPort1000X6097(idx, PortRemap);
					}
					break;
			}

			// Indexes outside 0..6 return null.
			return value;
		}

		protected override string[] PortNames => new string[] { "P1", "P2", "P3", "P4", "P5", "P6", "P7" };

		/// <summary>
		/// Position i here pairs with position i in PortNames; for example, idx 4 is P5 with remap
		/// value 10. Each creator receives the whole array together with its idx.
		/// </summary>
		protected override int[] PortRemap => new int[] { 0, 1, 2, 3, 10, 9, 8 };

		public override IXNEREN.Share.IxnerenRing[] PortsForRing =>
			PopulateRings(new string[] { "P6", "P7" });
	}
}
