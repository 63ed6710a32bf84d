/*
 * Uses a Vlan6097Config for the indexed entry and binds its five fields to PgmVlan with selectors
 * 0 to 4 and the inherited Idx. Only Memberships, selector 1, also receives the Remap array from
 * the constructor.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorVlan6097 : CfgCreatorIndex
	{
		protected int[] Remap;

		public CfgCreatorVlan6097(int idx, int[] remap)
			: base(idx)
		{
			Remap = remap;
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
				SetCfgRW(() => cc.Enabled, new PgmVlan(Idx, 0));
				SetCfgRW(() => cc.Memberships, new PgmVlan(Idx, 1, Remap));
				SetCfgRW(() => cc.OverridePriority, new PgmVlan(Idx, 2));
				SetCfgRW(() => cc.Priority, new PgmVlan(Idx, 3));
				SetCfgRW(() => cc.Vid, new PgmVlan(Idx, 4));
			}
			else
			{
				base.SetConfigRW(c);
			}
		}
	}
}
