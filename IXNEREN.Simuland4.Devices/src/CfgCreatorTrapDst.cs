/*
 * Builds one trap destination entry. GetConfigs appends a DstIpTrapConfig. SetConfigRW sets its
 * index and name, then binds Enabled, DstIp, DstPort and Username to PgmTrapDst objects. These
 * objects share MyIdx and differ only in their first argument, 1 to 4 in that order.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorTrapDst : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorTrapDst(int idx, string n)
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
            // This is an exact runtime type match; any other config, including a subclass of
            // DstIpTrapConfig, is handled by CfgCreator.
            if (c.GetType().Equals(typeof(DstIpTrapConfig)))
            {
                DstIpTrapConfig cc = (DstIpTrapConfig)c;
                cc.Index = MyIdx;
                cc.TrapName = MyName;
                SetCfgRW(() => cc.Enabled, new PgmTrapDst(1, MyIdx));
                SetCfgRW(() => cc.DstIp, new PgmTrapDst(2, MyIdx));
                SetCfgRW(() => cc.DstPort, new PgmTrapDst(3, MyIdx));
                SetCfgRW(() => cc.Username, new PgmTrapDst(4, MyIdx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
