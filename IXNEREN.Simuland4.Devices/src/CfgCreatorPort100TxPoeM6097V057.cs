/*
 * Extends the M-series v055 creator by replacing the port statistics object with
 * PortStats6097StatusV057 and binding its counters. Types not matched here go to the v055
 * SetConfigRW.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	internal class CfgCreatorPort100TxPoeM6097V057 : CfgCreatorPort100TxPoeM6097v055
	{
		private bool poePlusPlus;

		public CfgCreatorPort100TxPoeM6097V057(int idx, int[] remap, PortPoeMType poeType = PortPoeMType.PoEM_PlusPlus)
			: base(idx, remap, poeType)
		{
		}

		protected override PortStatsBaseStatus NewStats()
		{
			return new PortStats6097StatusV057();
		}

		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(PortStats6097StatusV057)))
			{
				var cc = (PortStats6097StatusV057)c;
				cc.SetReadCache(false);
				// The eight traffic counters use the same PgmPortStatsSNMP indices as the v055
				// statistics binding.
				SetCfgRW(() => cc.TotalIn, new PgmPortStatsSNMP(PortIndex, 2));
				SetCfgRW(() => cc.TotalOut, new PgmPortStatsSNMP(PortIndex, 4));
				SetCfgRW(() => cc.BroadcastIn, new PgmPortStatsSNMP(PortIndex, 6));
				SetCfgRW(() => cc.BroadcastOut, new PgmPortStatsSNMP(PortIndex, 7));
				SetCfgRW(() => cc.MulticastIn, new PgmPortStatsSNMP(PortIndex, 8));
				SetCfgRW(() => cc.MulticastOut, new PgmPortStatsSNMP(PortIndex, 9));
				SetCfgRW(() => cc.UnicastIn, new PgmPortStatsSNMP(PortIndex, 10));
				SetCfgRW(() => cc.UnicastOut, new PgmPortStatsSNMP(PortIndex, 11));
				// Interface-table counters are addressed with PortIndex + 1, so PortIndex 0 is
				// passed as 1. The port-stats bindings above take PortIndex unchanged.
				SetCfgRW(() => cc.DiscardsIn, new PgmIfTableSNMP(PortIndex + 1, 13));
				SetCfgRW(() => cc.ErrorIn, new PgmIfTableSNMP(PortIndex + 1, 14));
				SetCfgRW(() => cc.UnknownProtosIn, new PgmIfTableSNMP(PortIndex + 1, 15));
				SetCfgRW(() => cc.DiscardsOut, new PgmIfTableSNMP(PortIndex + 1, 19));
				SetCfgRW(() => cc.ErrorsOut, new PgmIfTableSNMP(PortIndex + 1, 20));
			}
			else base.SetConfigRW(c);
		}
	}
}
