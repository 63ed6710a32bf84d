/*
 * Reuses the destination creator's config list and replaces its bindings with PgmBaseSnmp objects.
 * The four paths differ only in their last element, 2 to 5. They carry value types bool, IpAddr,
 * int and string, in field order.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorTrapDstSNMP : CfgCreatorTrapDst
    {
        public CfgCreatorTrapDstSNMP(int idx, string n)
            : base(idx, n)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            return base.GetConfigs();
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // This branch is handled fully without calling the parent, so the PgmTrapDst bindings
            // are never made. Other configs go through CfgCreatorTrapDst on to CfgCreator.
            if (c.GetType().Equals(typeof(DstIpTrapConfig)))
            {
                DstIpTrapConfig cc = (DstIpTrapConfig)c;
                cc.Index = MyIdx;
                cc.TrapName = MyName;
                SetCfgRW(() => cc.Enabled, new PgmBaseSnmp(MyIdx, new[] {1,100,101,1,2}, typeof(bool)));
                SetCfgRW(() => cc.DstIp, new PgmBaseSnmp(MyIdx, new[] { 1, 100, 101, 1, 3 }, typeof(IpAddr)));
                SetCfgRW(() => cc.DstPort, new PgmBaseSnmp(MyIdx, new[] { 1, 100, 101, 1, 4 }, typeof(int)));
                SetCfgRW(() => cc.Username, new PgmBaseSnmp(MyIdx, new[] { 1, 100, 101, 1, 5 }, typeof(string)));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
