/*
 * Adds an EthernetPinEvaConfig to the base list and ties its TxAddr to a PgmPinEva built from the
 * TX_BUS_ADDR pid with a fixed second argument of 0. Any other config type is handled by
 * CfgCreator.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    internal class CfgCreatorEthernetPinEvaConfig : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            var ret = base.GetConfigs();
            var config = new EthernetPinEvaConfig();
            ret.Add(config);
            return ret;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(EthernetPinEvaConfig)))
            {
                EthernetPinEvaConfig cc = (EthernetPinEvaConfig)c;
                SetCfgRW(() => cc.TxAddr, new PgmPinEva((int)NetPinEvaMessage.Pid.TX_BUS_ADDR, 0));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
