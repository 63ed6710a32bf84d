/*
 * Binds the five fields of a Vlan6097Config to PgmVlanUni objects keyed by Idx and a selector from
 * 0 to 4. In place of a remap table the constructor takes a port count, and only the Memberships
 * binding receives it.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorVlanUni : CfgCreatorIndex
	{
		protected int PortsCount;

		public CfgCreatorVlanUni(int idx, int portsCount) : base(idx)
		{
			PortsCount = portsCount;
		}
		protected override IndexConfig NewIndexConfig()
		{
			return new Vlan6097Config();
		}

		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(Vlan6097Config)))
			{
				Vlan6097Config cc = (Vlan6097Config)c;
				SetCfgRW(() => cc.Enabled, new PgmVlanUni(Idx, 0));
				SetCfgRW(() => cc.Memberships, new PgmVlanUni(Idx, 1, PortsCount));
				SetCfgRW(() => cc.OverridePriority, new PgmVlanUni(Idx, 2));
				SetCfgRW(() => cc.Priority, new PgmVlanUni(Idx, 3));
				SetCfgRW(() => cc.Vid, new PgmVlanUni(Idx, 4));
			}
			else
			{
				base.SetConfigRW(c);
			}
		}
	}
}
