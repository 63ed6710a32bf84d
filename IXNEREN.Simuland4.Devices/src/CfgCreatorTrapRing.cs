/*
 * Three creators each add one RingTrapTableConfig to the base config list. In SetConfigRW each
 * stamps it with its index and name and binds StatusChanged to a Pgm object. They differ only in
 * that object: PgmTrap with code 4, PgmTrap16 with code 4, or, in the SNMP variant, a PgmBaseSnmp
 * built from an integer array and typed as bool.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
	public class CfgCreatorTrapRing : CfgCreator
	{
		public int MyIdx;
		public string MyName;

		public CfgCreatorTrapRing(int idx, string n)
		{
			MyIdx = idx;
			MyName = n;
		}

		public override List<BaseConfig> GetConfigs()
		{
			List<BaseConfig> r = base.GetConfigs();
			r.Add(new RingTrapTableConfig());
			return r;
		}

		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(RingTrapTableConfig)))
			{
				RingTrapTableConfig cc = (RingTrapTableConfig)c;
				cc.Index = MyIdx;
				cc.TrapName = MyName;
				SetCfgRW(() => cc.StatusChanged, new PgmTrap(4, MyIdx));
			}
			else
			{
				base.SetConfigRW(c);
			}
		}
	}

	/// <summary>
	/// This stands beside CfgCreatorTrapRing rather than deriving from it, so the two share no
	/// code.
	/// </summary>
	public class CfgCreatorTrapRing16 : CfgCreator
	{
		public int MyIdx;
		public string MyName;

		public CfgCreatorTrapRing16(int idx, string n)
		{
			MyIdx = idx;
			MyName = n;
		}
		public override List<BaseConfig> GetConfigs()
		{
			List<BaseConfig> r = base.GetConfigs();
			r.Add(new RingTrapTableConfig());
			return r;
		}

		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(RingTrapTableConfig)))
			{
				RingTrapTableConfig cc = (RingTrapTableConfig)c;
				cc.Index = MyIdx;
				cc.TrapName = MyName;
				SetCfgRW(() => cc.StatusChanged, new PgmTrap16(4, MyIdx));
			}
			else
			{
				base.SetConfigRW(c);
			}
		}
	}

	/// <summary>
	/// GetConfigs returns the base list unchanged, so the ring table still comes from
	/// CfgCreatorTrapRing.
	/// </summary>
	public class CfgCreatorTrapRingSNMP : CfgCreatorTrapRing
	{
		public CfgCreatorTrapRingSNMP(int idx, string n)
			: base(idx, n)
		{
		}
		public override List<BaseConfig> GetConfigs()
		{
			return base.GetConfigs();
		}

		/// <summary>
		/// For the ring table base is not called, so the parent's PgmTrap binding is never made.
		/// </summary>
		protected override void SetConfigRW(BaseConfig c)
		{
			if (c.GetType().Equals(typeof(RingTrapTableConfig)))
			{
				RingTrapTableConfig cc = (RingTrapTableConfig)c;
				cc.Index = MyIdx;
				cc.TrapName = MyName;
				SetCfgRW(() => cc.StatusChanged, new PgmBaseSnmp(MyIdx, new int[] { 1, 100, 4, 2, 1, 5 }, typeof(bool)));
			}
			else
			{
				base.SetConfigRW(c);
			}
		}
	}
}
