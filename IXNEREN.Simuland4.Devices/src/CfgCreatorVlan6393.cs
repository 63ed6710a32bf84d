/*
 * Binds the five fields of a Vlan6097Config to PgmVlan6393 with selectors 0 to 4 and the inherited
 * Idx, using the same layout as CfgCreatorVlan6097. Remap goes only to Memberships, and a config
 * not exactly of type Vlan6097Config goes to the base.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorVlan6393 : CfgCreatorIndex
	{
		protected int[] Remap;

		public CfgCreatorVlan6393(int idx, int[] remap)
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
				SetCfgRW(() => cc.Enabled, new PgmVlan6393(Idx, 0));
				SetCfgRW(() => cc.Memberships, new PgmVlan6393(Idx, 1, Remap));
				SetCfgRW(() => cc.OverridePriority, new PgmVlan6393(Idx, 2));
				SetCfgRW(() => cc.Priority, new PgmVlan6393(Idx, 3));
				SetCfgRW(() => cc.Vid, new PgmVlan6393(Idx, 4));
			}
			else
			{
				base.SetConfigRW(c);
			}
		}
	}
}
