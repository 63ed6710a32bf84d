/*
 * Binds the five fields of a Vlan6097Config to PgmVlanBb objects. Each is built from a selector 0
 * to 4, Idx, the port names and the per-port counts.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorVlan6097Bb : CfgCreatorIndex
	{
		protected int Version;
		protected string[] PortNames;
		protected int[] PortCount;

		public CfgCreatorVlan6097Bb(int idx)
			: base(idx)
		{
			Version = 24;
		}
		/// <summary>
		/// The one-argument constructor runs first and sets Version to 24, which this one replaces.
		/// Creators built with only an index pass null PortNames and PortCount to every PgmVlanBb.
		/// </summary>
		public CfgCreatorVlan6097Bb(int idx, string[] pnames, int[] spc, int version) : this(idx)
		{
			Version = version;
			PortNames = pnames;
			PortCount = spc;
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
				SetCfgRW(() => cc.Enabled, new PgmVlanBb(0, Idx, PortNames, PortCount));
				SetCfgRW(() => cc.Memberships, new PgmVlanBb(1, Idx, PortNames, PortCount));
				SetCfgRW(() => cc.OverridePriority, new PgmVlanBb(2, Idx, PortNames, PortCount));
				SetCfgRW(() => cc.Priority, new PgmVlanBb(3, Idx, PortNames, PortCount));
				SetCfgRW(() => cc.Vid, new PgmVlanBb(4, Idx, PortNames, PortCount));
			}
			else
			{
				base.SetConfigRW(c);
			}
		}
	}
}
