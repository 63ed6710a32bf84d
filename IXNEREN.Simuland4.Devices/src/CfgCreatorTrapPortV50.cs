/*
 * Adds one port trap table to the configs from CfgCreator. When SetConfigRW meets that table, it
 * stamps it with the index and name given at construction. It then ties each trap property to a
 * PgmTrap built from a numeric code and that index. Any other config type falls through to the
 * base.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorTrapPortV50 : CfgCreator
	{
		public int MyIdx;
		public string MyName;

		public CfgCreatorTrapPortV50(int idx, string n)
		{
			MyIdx = idx;
			MyName = n;
		}
		public override List<BaseConfig> GetConfigs()
		{
			List<BaseConfig> r = base.GetConfigs();
			r.Add(new PortTrapTableConfigV50());
			return r;
		}

		protected override void SetConfigRW(BaseConfig c)
		{
			// The match is on the exact type, so a subclass of PortTrapTableConfigV50 would go to
			// the base instead.
			if (c.GetType().Equals(typeof(PortTrapTableConfigV50)))
			{
				PortTrapTableConfigV50 cc = (PortTrapTableConfigV50)c;
				cc.Index = MyIdx;
				cc.TrapName = MyName;
				SetCfgRW(() => cc.Link, new PgmTrap(16, MyIdx));
				SetCfgRW(() => cc.TotalIngressOverLimit, new PgmTrap(21, MyIdx));
				SetCfgRW(() => cc.TotalIngressUnderLimit, new PgmTrap(22, MyIdx));
				SetCfgRW(() => cc.TotalEgressOverLimit, new PgmTrap(23, MyIdx));
				SetCfgRW(() => cc.TotalEgressUnderLimit, new PgmTrap(24, MyIdx));
				SetCfgRW(() => cc.TotalIngressLimit, new PgmTrap(19, MyIdx));
				SetCfgRW(() => cc.TotalEgressLimit, new PgmTrap(20, MyIdx));
			}
			else
			{
				base.SetConfigRW(c);
			}
		}
	}
}
