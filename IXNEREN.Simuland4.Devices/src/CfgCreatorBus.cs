/*
 * Adds a GsmBusConfig to CfgCreator's configuration list and, when SetConfigRW gets that exact
 * type, pairs BusBridge and BusBridgeSocket with PgmGsmBusSNMP objects numbered 3 and 4. Every
 * other config type is passed to the base class.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorBus : CfgCreator
    {
        public CfgCreatorBus()
        {

        }

        public override List<BaseConfig> GetConfigs()
        {
            var ret = base.GetConfigs();
            var config = new GsmBusConfig();
            ret.Add(config);
            return ret;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // The type must match exactly, so a subclass of GsmBusConfig goes to the base.
            if (c.GetType().Equals(typeof(GsmBusConfig)))
            {
                GsmBusConfig cc = (GsmBusConfig)c;
                SetCfgRW(() => cc.BusBridge, new PgmGsmBusSNMP(3));
                SetCfgRW(() => cc.BusBridgeSocket, new PgmGsmBusSNMP(4));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
