/*
 * Binds the five fields of a Vlan6097Config to PgmVlan6S objects. Each takes the selector first,
 * then Idx, the port names and the port counts.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorVlan60976S : CfgCreatorIndex
	{
		protected int Version;
		protected string[] PortNames;
		protected int[] PortCount;

		public CfgCreatorVlan60976S(int idx)
			: base(idx)
		{
			Version = 24;
		}
		/// <summary>
		/// This chains to the one-argument constructor, which first sets Version to 24; that value
		/// is then overwritten here. If only the one-argument constructor is used, PortNames and
		/// PortCount stay null and are passed on as null.
		/// </summary>
		public CfgCreatorVlan60976S(int idx, string[] pnames, int[] spc, int version) : this(idx)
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
				SetCfgRW(() => cc.Enabled, new PgmVlan6S(0, Idx, PortNames, PortCount));
				SetCfgRW(() => cc.Memberships, new PgmVlan6S(1, Idx, PortNames, PortCount));
				SetCfgRW(() => cc.OverridePriority, new PgmVlan6S(2, Idx, PortNames, PortCount));
				SetCfgRW(() => cc.Priority, new PgmVlan6S(3, Idx, PortNames, PortCount));
				SetCfgRW(() => cc.Vid, new PgmVlan6S(4, Idx, PortNames, PortCount));
			}
			else
			{
				base.SetConfigRW(c);
			}
		}
	}
}
