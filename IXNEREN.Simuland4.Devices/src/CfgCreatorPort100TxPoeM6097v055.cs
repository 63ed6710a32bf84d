/*
 * Adds a PoE type, chosen at construction, that decides which of three PoE control objects a port
 * gets. It also switches port control to PortControl100TxConfigV2 and statistics to
 * PortStats6097StatusSNMP. SetConfigRW binds each of these to SNMP-style programmers keyed by
 * PortIndex, and every other type goes to the v054 creator. All three PoE control types share the
 * Enabled, IgnoreDiscovery and DoRestart bindings. PlusPlus adds the PoE-plus and dual-PD
 * switches, and High adds ClassType on top of those.
 */
using IXNEREN.Devices.Devices;
using System;

namespace IXNEREN.Simuland4.Devices
{
	internal class CfgCreatorPort100TxPoeM6097v055 : CfgCreatorPort100TxPoeM6097v054
	{
		/// <summary>
		/// Protected so that subclasses such as CfgCreatorPort100TxPoeM6097V057 can pass it through
		/// their constructors. The constructor default is PoEM_PlusPlus.
		/// </summary>
		protected PortPoeMType poeType;

		public CfgCreatorPort100TxPoeM6097v055(int idx, int[] remap, PortPoeMType poeType = PortPoeMType.PoEM_PlusPlus)
			: base(idx, remap)
		{
			this.poeType = poeType;
		}

		protected override PortControlBaseConfig NewControl()
		{
			return new PortControl100TxConfigV2();
		}

		protected override PortStatsBaseStatus NewStats()
		{
			return new PortStats6097StatusSNMP();
		}

		protected override PortPoeBaseConfig NewPoeControl()
		{
			switch (poeType)
			{
				case PortPoeMType.PoEM_Plus: return new PortPoeMPConfig();
				case PortPoeMType.PoEM_PlusPlus: return new PortPoeMConfig();
				case PortPoeMType.PoEM_High: return new PortPoeMHiConfig();
			}
			// Any PortPoeMType value outside the three cases gets the Plus control, which binds
			// the fewest fields.
			return new PortPoeMPConfig();
		}

		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(PortControl100TxConfigV2)))
			{
				var cc = (PortControl100TxConfigV2)c;
				// Control fields are bound without turning off read caching, unlike the statistics
				// object further down.
				SetCfgRW(() => cc.Mdi, new PgmPortControlSNMP(PortIndex, 11));
				SetCfgRW(() => cc.PowerDown, new PgmPortControlSNMP(PortIndex, 2));
				SetCfgRW(() => cc.AutoNeg, new PgmPortControlSNMP(PortIndex, 9));
				// ForcedSpeed is the only control binding that passes a type, PortSpeed100Tx, to
				// its programmer.
				SetCfgRW(() => cc.ForcedSpeed, new PgmPortControlSNMP(PortIndex, 10, typeof(PortSpeed100Tx)));
				SetCfgRW(() => cc.Advertise100Fdx, new PgmPortControlSNMP(PortIndex, 5));
				SetCfgRW(() => cc.Advertise100Hdx, new PgmPortControlSNMP(PortIndex, 6));
				SetCfgRW(() => cc.Advertise10Fdx, new PgmPortControlSNMP(PortIndex, 7));
				SetCfgRW(() => cc.Advertise10Hdx, new PgmPortControlSNMP(PortIndex, 8));
			}
			else if (c.GetType().Equals(typeof(PortPoeMPConfig)))
			{
				var cc = (PortPoeMPConfig)c;
				SetCfgRW(() => cc.Enabled, new PgmPortPoeM(PortIndex, 2));
				SetCfgRW(() => cc.IgnoreDiscovery, new PgmPortPoeM(PortIndex, 3));
				SetCfgRW(() => cc.DoRestart, new PgmPortPoeMRestart(PortIndex));
			}
			else if (c.GetType().Equals(typeof(PortPoeMConfig)))
			{
				var cc = (PortPoeMConfig)c;
				SetCfgRW(() => cc.Enabled, new PgmPortPoeM(PortIndex, 2));
				SetCfgRW(() => cc.IgnoreDiscovery, new PgmPortPoeM(PortIndex, 3));
				// PoE-plus and dual-PD use indices 8 and 9 of PgmPortPoeM, while Enabled and
				// IgnoreDiscovery keep 2 and 3 as in the v054 SNMP binding.
				SetCfgRW(() => cc.EnabledPoePlus, new PgmPortPoeM(PortIndex, 8));
				SetCfgRW(() => cc.UseDualPD, new PgmPortPoeM(PortIndex, 9));
				SetCfgRW(() => cc.DoRestart, new PgmPortPoeMRestart(PortIndex));
			}
			else if (c.GetType().Equals(typeof(PortPoeMHiConfig)))
			{
				var cc = (PortPoeMHiConfig)c;
				SetCfgRW(() => cc.Enabled, new PgmPortPoeM(PortIndex, 2));
				SetCfgRW(() => cc.IgnoreDiscovery, new PgmPortPoeM(PortIndex, 3));
				SetCfgRW(() => cc.EnabledPoePlus, new PgmPortPoeM(PortIndex, 8));
				SetCfgRW(() => cc.UseDualPD, new PgmPortPoeM(PortIndex, 9));
				SetCfgRW(() => cc.ClassType, new PgmPortPoeM(PortIndex, 10));
				SetCfgRW(() => cc.DoRestart, new PgmPortPoeMRestart(PortIndex));
			}
			else if (c.GetType().Equals(typeof(PortStats6097StatusSNMP)))
			{
				var cc = (PortStats6097StatusSNMP)c;
				cc.SetReadCache(false);
				SetCfgRW(() => cc.TotalIn, new PgmPortStatsSNMP(PortIndex, 2));
				SetCfgRW(() => cc.TotalOut, new PgmPortStatsSNMP(PortIndex, 4));
				SetCfgRW(() => cc.BroadcastIn, new PgmPortStatsSNMP(PortIndex, 6));
				SetCfgRW(() => cc.BroadcastOut, new PgmPortStatsSNMP(PortIndex, 7));
				SetCfgRW(() => cc.MulticastIn, new PgmPortStatsSNMP(PortIndex, 8));
				SetCfgRW(() => cc.MulticastOut, new PgmPortStatsSNMP(PortIndex, 9));
				SetCfgRW(() => cc.UnicastIn, new PgmPortStatsSNMP(PortIndex, 10));
				SetCfgRW(() => cc.UnicastOut, new PgmPortStatsSNMP(PortIndex, 11));
			}
			else base.SetConfigRW(c);
		}
	}
}
