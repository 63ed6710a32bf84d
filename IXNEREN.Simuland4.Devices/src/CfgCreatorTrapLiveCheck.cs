/*
 * Defines two creators for the live-check trap settings. Unlike the indexed trap creators, they
 * take no constructor arguments and set no index or name. CfgCreatorTrapLiveCheck binds Enabled
 * through PgmServicesTrapsSnmp and Timeout through PgmBaseSnmp, both with 0 as the index argument.
 * CfgCreatorTrapLiveCheckV64 does the same for its own config type and adds a SyslogWrite binding.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorTrapLiveCheck : CfgCreator
    {
        public CfgCreatorTrapLiveCheck()
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> res = base.GetConfigs();
            res.Add(new LiveCheckTrapConfig());
            return res;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(LiveCheckTrapConfig)))
            {
                LiveCheckTrapConfig cc = (LiveCheckTrapConfig)c;
                // Enabled and Timeout use different Pgm classes and paths, with typeof(bool) and
                // typeof(int) as value types. 0 is passed where the indexed creators pass MyIdx.
                SetCfgRW(() => cc.Enabled, new PgmServicesTrapsSnmp(0, new[] { 12, 5 }, typeof(bool)));
                SetCfgRW(() => cc.Timeout, new PgmBaseSnmp(0, new[] { 1, 8, 12, 2 }, typeof(int)));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
    /// <summary>
    /// This class does not derive from CfgCreatorTrapLiveCheck, so its SetConfigRW repeats the two
    /// bindings rather than inheriting them; a path changed in one class stays unchanged in the
    /// other.
    /// </summary>
    public class CfgCreatorTrapLiveCheckV64 : CfgCreator
    {
        public CfgCreatorTrapLiveCheckV64()
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> res = base.GetConfigs();
            res.Add(new LiveCheckTrapConfigV64());
            return res;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Only an exact LiveCheckTrapConfigV64 is matched, so a LiveCheckTrapConfig passed
            // here goes to CfgCreator.
            if (c.GetType().Equals(typeof(LiveCheckTrapConfigV64)))
            {
                LiveCheckTrapConfigV64 cc = (LiveCheckTrapConfigV64)c;
                SetCfgRW(() => cc.Enabled, new PgmServicesTrapsSnmp(0, new[] { 12, 5 }, typeof(bool)));
                SetCfgRW(() => cc.Timeout, new PgmBaseSnmp(0, new[] { 1, 8, 12, 2 }, typeof(int)));
                SetCfgRW(() => cc.SyslogWrite, new PgmBaseSnmp(0, new[] { 1, 100, 8, 12, 105 }, typeof(bool)));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
