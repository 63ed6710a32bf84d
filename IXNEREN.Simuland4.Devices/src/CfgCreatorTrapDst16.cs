/*
 * Does the same destination setup as CfgCreatorTrapDst, binding through PgmTrapDst16 instead.
 * Enabled, DstIp, DstPort and Username keep first arguments 1 to 4 with MyIdx. GetConfigs still
 * appends a DstIpTrapConfig after the base list.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorTrapDst16 : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorTrapDst16(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> res = base.GetConfigs();
            res.Add(new DstIpTrapConfig());
            return res;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Only an object of exactly DstIpTrapConfig type is filled here; others go to
            // CfgCreator.
            if (c.GetType().Equals(typeof(DstIpTrapConfig)))
            {
                DstIpTrapConfig cc = (DstIpTrapConfig)c;
                cc.Index = MyIdx;
                cc.TrapName = MyName;
                SetCfgRW(() => cc.Enabled, new PgmTrapDst16(1, MyIdx));
                SetCfgRW(() => cc.DstIp, new PgmTrapDst16(2, MyIdx));
                SetCfgRW(() => cc.DstPort, new PgmTrapDst16(3, MyIdx));
                SetCfgRW(() => cc.Username, new PgmTrapDst16(4, MyIdx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
