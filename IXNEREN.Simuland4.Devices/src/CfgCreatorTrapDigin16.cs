/*
 * Does the same digital input trap setup as CfgCreatorTrapDigin, but binds Enabled through
 * PgmTrap16 instead of PgmTrap. The config type, the index and name stamping, and the first
 * argument of 1 are unchanged.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorTrapDigin16 : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorTrapDigin16(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> res = base.GetConfigs();
            res.Add(new DiginTrapTableConfig());
            return res;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // This is an exact runtime type match; any other config, including a subclass, goes to
            // CfgCreator.
            if (c.GetType().Equals(typeof(DiginTrapTableConfig)))
            {
                DiginTrapTableConfig cc = (DiginTrapTableConfig)c;
                cc.Index = MyIdx;
                cc.TrapName = MyName;
                SetCfgRW(() => cc.Enabled, new PgmTrap16(1, MyIdx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
