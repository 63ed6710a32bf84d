/*
 * Describes a five-port variant of Device2G214. It inherits the parent's constructors and its
 * InitConfig cleanup, and overrides the port count, names, remap and ring ports. Each port gets a
 * config creator chosen by port index, with the v050 creator classes used whenever Version is at
 * least 50.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	/// <summary>
	/// Описывает устройство <b>IXNEREN 2G014</b>.
	/// </summary>
	public class Device2G014 : Device2G214
	{
		public Device2G014()
		{
			
		}

		public Device2G014(int v) : base(v)
		{
		}

		public Device2G014(int v, string con) : base(v, con)
		{
		}

		public Device2G014(int v, Connection con) : base(v, con)
		{
		}

		public override int TotalPorts => 5;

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

				// Index 4 is named P5 and its PortRemap entry is 10, so it matches index 4 of the
				// parent's layout.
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
			}

			// Any index outside 0..4 falls through the switch and returns null.
			return value;
		}

		protected override string[] PortNames => new string[] { "P1", "P2", "P3", "P4", "P5" };

		protected override int[] PortRemap => new int[] { 0, 1, 2, 3, 10 };

		/// <summary>
		/// The parent uses P6 and P7 for the ring, but those ports do not exist here, so P4 and P5
		/// are used instead.
		/// </summary>
		public override IXNEREN.Share.IxnerenRing[] PortsForRing =>
			PopulateRings(new string[] { "P4", "P5" });
	}
}
