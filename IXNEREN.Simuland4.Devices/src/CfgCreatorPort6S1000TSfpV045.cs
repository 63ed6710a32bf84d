/*
 * Switches the SFP port's counters to PortStats6097StatusV057, whose fields are read through SNMP
 * accessors instead of PgmPortStats6S. SetConfigRW recomputes s with the shared slot and port
 * table, binds only that stats type, and sends everything else to CfgCreatorPort6S1000TSfpV042.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorPort6S1000TSfpV045 : CfgCreatorPort6S1000TSfpV042
	{
		public CfgCreatorPort6S1000TSfpV045(int s, int idx) : base(s, idx)
		{ }
		public CfgCreatorPort6S1000TSfpV045(int s, int idx, string[] pnames, int[] spc, int version)
		: base(s, idx, pnames, spc, version)
		{ }

		protected override PortStatsBaseStatus NewStats()
		{ return new PortStats6097StatusV057(); }


		protected override void SetConfigRW(BaseConfig c)
		{
			int s = 0;

			switch (this.Slot)
			{
				case (0):
					switch (this.Port)
					{
						case (8):
							s = 8;
							break;
						case (9):
							s = 9;
							break;
					}
					break;

				case (1):
					switch (this.Port)
					{
						case (8):
							s = 18;
							break;
						case (9):
							s = 19;
							break;
					}
					break;
			}

			// NewStats now returns this type and matching is exact, so the stats object this
			// creator builds never enters the PortStats6097Status branch in
			// CfgCreatorPort6S1000TSfp.
			if (c.GetType().Equals(typeof(PortStats6097StatusV057)))
			{
				var cc = (PortStats6097StatusV057)c;
				cc.SetReadCache(false);
				SetCfgRW(() => cc.TotalIn, new PgmPortStatsSNMP(s, 2));
				SetCfgRW(() => cc.TotalOut, new PgmPortStatsSNMP(s, 4));
				SetCfgRW(() => cc.BroadcastIn, new PgmPortStatsSNMP(s, 6));
				SetCfgRW(() => cc.BroadcastOut, new PgmPortStatsSNMP(s, 7));
				SetCfgRW(() => cc.MulticastIn, new PgmPortStatsSNMP(s, 8));
				SetCfgRW(() => cc.MulticastOut, new PgmPortStatsSNMP(s, 9));
				SetCfgRW(() => cc.UnicastIn, new PgmPortStatsSNMP(s, 10));
				SetCfgRW(() => cc.UnicastOut, new PgmPortStatsSNMP(s, 11));
				// The interface-table counters use s+1, while the traffic counters above use s.
				// For Slot 0, Port 8 that gives 8 and 9; for an unmapped port it gives 0 and 1.
				SetCfgRW(() => cc.DiscardsIn, new PgmIfTableSNMP(s+1, 13));
				SetCfgRW(() => cc.ErrorIn, new PgmIfTableSNMP(s+1, 14));
				SetCfgRW(() => cc.UnknownProtosIn, new PgmIfTableSNMP(s+1, 15));
				SetCfgRW(() => cc.DiscardsOut, new PgmIfTableSNMP(s+1, 19));
				SetCfgRW(() => cc.ErrorsOut, new PgmIfTableSNMP(s+1, 20));

				return;
			}

			base.SetConfigRW(c);
		}
	}
}
