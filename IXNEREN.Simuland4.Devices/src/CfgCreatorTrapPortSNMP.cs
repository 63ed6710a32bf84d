/*
 * Reuses the port trap table from CfgCreatorTrapPortV50 but binds its fields to SNMP-style Pgm
 * objects instead of PgmTrap codes. GetConfigs only defers to the base, so the list still gains
 * the PortTrapTableConfigV50 added there.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorTrapPortSNMP : CfgCreatorTrapPortV50
	{
		public CfgCreatorTrapPortSNMP(int idx, string n)
			: base(idx, n)
		{
		}
		public override List<BaseConfig> GetConfigs()
		{
			return base.GetConfigs();
		}

		/// <summary>
		/// This replaces the parent mapping rather than extending it. For that exact type base is
		/// never called, so none of the PgmTrap bindings are made.
		/// </summary>
		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(PortTrapTableConfigV50)))
			{
				PortTrapTableConfigV50 cc = (PortTrapTableConfigV50)c;
				cc.Index = MyIdx;
				cc.TrapName = MyName;
				SetCfgRW(() => cc.Link, new PgmTrapSnmpEnable("5.1.1.2", MyIdx));
				SetCfgRW(() => cc.TotalIngressOverLimit, new PgmTrapSnmpEnable("5.1.1.30", MyIdx));
				SetCfgRW(() => cc.TotalIngressUnderLimit, new PgmTrapSnmpEnable("5.1.1.31", MyIdx));
				SetCfgRW(() => cc.TotalEgressOverLimit, new PgmTrapSnmpEnable("5.1.1.40", MyIdx));
				SetCfgRW(() => cc.TotalEgressUnderLimit, new PgmTrapSnmpEnable("5.1.1.41", MyIdx));
				// The two limit fields use PgmTrapSnmpLimit, while the enable flags above use
				// PgmTrapSnmpEnable.
				SetCfgRW(() => cc.TotalIngressLimit, new PgmTrapSnmpLimit("5.3.1.3", MyIdx));
				SetCfgRW(() => cc.TotalEgressLimit, new PgmTrapSnmpLimit("5.3.1.5", MyIdx));
			}
			else
			{
				base.SetConfigRW(c);
			}
		}
	}
}
