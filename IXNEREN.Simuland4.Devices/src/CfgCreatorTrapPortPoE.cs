/*
 * Adds a PortPoETrapTableConfig after the base configs. On SetConfigRW it sets the config's Index
 * and TrapName from the constructor values and binds Status through a PgmPortPoETrap that takes
 * only the index, with no extra number.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorTrapPortPoE : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorTrapPortPoE(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> res = base.GetConfigs();
            res.Add(new PortPoETrapTableConfig());
            return res;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Exact runtime type match; a subclass or any other config is handed to CfgCreator.
            if (c.GetType().Equals(typeof(PortPoETrapTableConfig)))
            {
                PortPoETrapTableConfig cc = (PortPoETrapTableConfig)c;
                cc.Index = MyIdx;
                cc.TrapName = MyName;
                SetCfgRW(() => cc.Status, new PgmPortPoETrap(MyIdx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
