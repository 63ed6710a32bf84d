/*
 * Adds one SnmpSetTrapConfig to the base configs and binds its Enabled flag to a PgmSnmpSetTrap.
 * Unlike the other trap creators, it keeps no index or name.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorTrapSnmpSet : CfgCreator
	{
		public override List<BaseConfig> GetConfigs()
		{
			List<BaseConfig> r = base.GetConfigs();
			r.Add(new SnmpSetTrapConfig());
			return r;
		}

		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(SnmpSetTrapConfig)))
			{
				SnmpSetTrapConfig cc = (SnmpSetTrapConfig)c;
				SetCfgRW(() => cc.Enabled, new PgmSnmpSetTrap());
			}
			else
			{
				base.SetConfigRW(c);
			}
		}
	}
}
