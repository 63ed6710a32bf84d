/*
 * Adds an EzsinAllTrapTableConfig after the base configs. It binds the config's single Enabled
 * flag through PgmTrap(2, MyIdx), the same first two arguments as the per-state Ezsin creator but
 * without a state argument.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorTrapEzsinAll : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorTrapEzsinAll(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> res = base.GetConfigs();
            res.Add(new EzsinAllTrapTableConfig());
            return res;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Exact runtime type match; other configs are passed to CfgCreator.
            if (c.GetType().Equals(typeof(EzsinAllTrapTableConfig)))
            {
                EzsinAllTrapTableConfig cc = (EzsinAllTrapTableConfig)c;
                cc.Index = MyIdx;
                cc.TrapName = MyName;
                SetCfgRW(() => cc.Enabled, new PgmTrap(2, MyIdx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
