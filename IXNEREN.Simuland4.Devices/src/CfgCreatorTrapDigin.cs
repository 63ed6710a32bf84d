/*
 * Sets up the digital input trap entry for one index. GetConfigs adds a DiginTrapTableConfig after
 * the base configs. SetConfigRW fills its Index and TrapName from the constructor values and binds
 * Enabled through a PgmTrap built from 1 and the index.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorTrapDigin : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorTrapDigin(int idx, string n)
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
            // Only an object whose runtime type is exactly DiginTrapTableConfig is handled here;
            // everything else goes to CfgCreator.
            if (c.GetType().Equals(typeof(DiginTrapTableConfig)))
            {
                DiginTrapTableConfig cc = (DiginTrapTableConfig)c;
                cc.Index = MyIdx;
                cc.TrapName = MyName;
                SetCfgRW(() => cc.Enabled, new PgmTrap(1, MyIdx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
