/*
 * Does the same single-flag Ezsin setup as CfgCreatorTrapEzsinAll, but binds Enabled through
 * PgmTrap16(2, MyIdx). GetConfigs still appends one EzsinAllTrapTableConfig after the base list.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorTrapEzsinAll16 : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorTrapEzsinAll16(int idx, string n)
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
            // Only an exact EzsinAllTrapTableConfig is handled; anything else goes to CfgCreator.
            if (c.GetType().Equals(typeof(EzsinAllTrapTableConfig)))
            {
                EzsinAllTrapTableConfig cc = (EzsinAllTrapTableConfig)c;
                cc.Index = MyIdx;
                cc.TrapName = MyName;
                SetCfgRW(() => cc.Enabled, new PgmTrap16(2, MyIdx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
