/*
 * Lists one RAIpV01Config. In SetConfigRW it stamps that config with MyIdx and binds Enabled and
 * Ip to PgmRAIp commands for that index, using arguments 1 and 2.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorRAIpV01 : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorRAIpV01(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> l = base.GetConfigs();

            l.Add(new RAIpV01Config());

            return l;
        }
        protected override void SetConfigRW(BaseConfig c)         {
            if (c.GetType().Equals(typeof(RAIpV01Config)))
            {
                RAIpV01Config c2 = (RAIpV01Config)c;

                // Index is set only here, not in GetConfigs, so a listed config lacks it until
                // SetConfigRW has run on it.
                c2.Index = MyIdx;
                SetCfgRW(() => c2.Enabled, new PgmRAIp(1, MyIdx));
                SetCfgRW(() => c2.Ip, new PgmRAIp(2, MyIdx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
