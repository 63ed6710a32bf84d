/*
 * Creates a Vlan8995Config per index and binds three of its fields to PgmVlan with selectors 0, 1
 * and 4. These are the same selectors CfgCreatorVlan6097 uses for Enabled, Memberships and Vid.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorVlan8995 : CfgCreatorIndex
	{
		protected int[] Remap;

		public CfgCreatorVlan8995(int idx, int[] remap) : base(idx)
		{
			Remap = remap;
		}
		protected override IndexConfig NewIndexConfig()
		{
			return new Vlan8995Config();
		}

		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(Vlan8995Config)))
			{
				Vlan8995Config cc = (Vlan8995Config)c;
				SetCfgRW(() => cc.Enabled, new PgmVlan(Idx, 0));
				SetCfgRW(() => cc.Memberships, new PgmVlan(Idx, 1, Remap));
				SetCfgRW(() => cc.Vid, new PgmVlan(Idx, 4));
			}
			else
			{
				base.SetConfigRW(c);
			}
		}
	}
}
