/*
 * Adds a general AppElFar config to the configs supplied by the base creator. Its Enable, ServerIp
 * and ServerPort properties are bound to PgmAppElFar objects, each built with 0 and a different
 * second number.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAppElFarV01 : CfgCreator
    {
        public CfgCreatorAppElFarV01() { }

        public override List<BaseConfig> GetConfigs()
        {
            var ret = base.GetConfigs();
            ret.Add(new AppElFarGeneralV01Config());
            return ret;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Exact type match only; every other config, including those from base.GetConfigs,
            // falls through to the base binding.
            if (c.GetType().Equals(typeof(AppElFarGeneralV01Config)))
            {
                var cc = (AppElFarGeneralV01Config)c;
                SetCfgRW(() => cc.Enable, new PgmAppElFar(0, 1));
                SetCfgRW(() => cc.ServerIp, new PgmAppElFar(0, 2));
                SetCfgRW(() => cc.ServerPort, new PgmAppElFar(0, 3));
                return;
            }
            base.SetConfigRW(c);
        }
    }
}
