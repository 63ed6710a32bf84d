/*
 * Moves PoE bindings from switch registers to SNMP-style programmers. The V20 control reads
 * Enabled and IgnoreDiscovery through PgmPortPoeSNMP and restarts through PgmPortPoeMRestart, and
 * a PortPoeMStatus object replaces PortPoe2384Status. Status fields map to PgmPortPoeM indices,
 * and other types fall through to the v050 creator.
 */
using IXNEREN.Devices.Devices;
using System;

namespace IXNEREN.Simuland4.Devices
{
	internal class CfgCreatorPort100TxPoeM6097v054 : CfgCreatorPort100TxPoe6097v050
	{
		public CfgCreatorPort100TxPoeM6097v054(int idx, int[] remap)
			: base(idx, remap)
		{
		}

		protected override PortPoeBaseConfig NewPoeControl()
		{
			return new PortPoe2384V20Config();
		}

		protected override PortPoeBaseStatus NewPoeStatus()
		{
			return new PortPoeMStatus();
		}

		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(PortPoe2384V20Config)))
			{
				var cc = (PortPoe2384V20Config)c;
				cc.SetReadCache(false);
				SetCfgRW(() => cc.IgnoreDiscovery, new PgmPortPoeSNMP(PortIndex, 3));
				SetCfgRW(() => cc.Enabled, new PgmPortPoeSNMP(PortIndex, 2));
				SetCfgRW(() => cc.DoRestart, new PgmPortPoeMRestart(PortIndex));
			}
			else if (c.GetType().Equals(typeof(PortPoeMStatus)))
			{
				var cc = (PortPoeMStatus)c;
				cc.SetReadCache(false);
				// Current, power and the detection and class measurements use indices from 100 up,
				// apart from the low indices 4 to 6 used for status, temperature and voltage.
				SetCfgRW(() => cc.Status, new PgmPortPoeM(PortIndex, 4));
				SetCfgRW(() => cc.Temperature, new PgmPortPoeM(PortIndex, 5));
				SetCfgRW(() => cc.Voltage, new PgmPortPoeM(PortIndex, 6));
				SetCfgRW(() => cc.Current, new PgmPortPoeM(PortIndex, 104));
				SetCfgRW(() => cc.Power, new PgmPortPoeM(PortIndex, 105));
				SetCfgRW(() => cc.DetectResistance, new PgmPortPoeM(PortIndex, 100));
				SetCfgRW(() => cc.ClassCurrent, new PgmPortPoeM(PortIndex, 102));
				SetCfgRW(() => cc.MarkCurrent, new PgmPortPoeM(PortIndex, 103));
			}
			else base.SetConfigRW(c);
		}
	}
}
