/*
 * Keeps the EzsinAll config list but binds Enabled through a PgmBaseSnmp with a fixed numeric path
 * and a bool type instead of PgmTrap. Its only constructor takes an index and supplies a fixed
 * name.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorTrapEzsinAllSNMP : CfgCreatorTrapEzsinAll
    {
        public CfgCreatorTrapEzsinAllSNMP(int idx)
            : base(idx, "ALARM obsolete name")
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            return base.GetConfigs();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Not chaining to the parent for this type means the parent's PgmTrap binding is
            // skipped.
            if (c.GetType().Equals(typeof(EzsinAllTrapTableConfig)))
            {
                EzsinAllTrapTableConfig cc = (EzsinAllTrapTableConfig)c;
                cc.Index = MyIdx;
                cc.TrapName = MyName;
                SetCfgRW(() => cc.Enabled, new PgmBaseSnmp(MyIdx, new[] { 1, 100, 7, 5, 1, 1, 10 }, typeof(bool)));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
