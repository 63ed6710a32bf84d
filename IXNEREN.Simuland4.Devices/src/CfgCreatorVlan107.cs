/*
 * Supplies a Vlan107Config as the indexed config and binds its three fields to PgmVlan107 objects.
 * These share the inherited Idx and differ by a selector from 0 to 2; only Memberships also
 * receives Remap.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorVlan107 : CfgCreatorIndex
	{
		protected int[] Remap;

		public CfgCreatorVlan107(int idx, int[] remap) : base(idx)
		{
			Remap = remap;
		}
		protected override IndexConfig NewIndexConfig()
		{
			return new Vlan107Config();
		}
		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(Vlan107Config)))
			{
				Vlan107Config cc = (Vlan107Config)c;
				SetCfgRW(() => cc.Enabled, new PgmVlan107(Idx, 0));
				SetCfgRW(() => cc.Vid, new PgmVlan107(Idx, 1));
				SetCfgRW(() => cc.Memberships, new PgmVlan107(Idx, 2, Remap));
			}
			else
			{
				base.SetConfigRW(c);
			}
		}

	}
}
