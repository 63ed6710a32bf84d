/*
 * Adds an EthernetSwitchIoV54ConfigSNMP to the CfgCreator list and maps its IO addresses, Pid and
 * Vid to PgmEthSNMP objects. This class has no Idx, unlike the indexed SNMP creators, so every
 * mapping passes 0 as the second argument.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorEthernetSwitchIoV54SNMP : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            var ret = base.GetConfigs();

            var config = new EthernetSwitchIoV54ConfigSNMP();
            ret.Add(config);
            return ret;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(EthernetSwitchIoV54ConfigSNMP)))
            {
                EthernetSwitchIoV54ConfigSNMP cc = (EthernetSwitchIoV54ConfigSNMP)c;
                // RxIoAddr is 42 and TxIoAddrN is 42 + N (43 to 47). Pid and Vid come next at 32
                // and 33.
                SetCfgRW(() => cc.RxIoAddr, new PgmEthSNMP(42, 0));
                SetCfgRW(() => cc.TxIoAddr1, new PgmEthSNMP(43, 0));
                SetCfgRW(() => cc.TxIoAddr2, new PgmEthSNMP(44, 0));
                SetCfgRW(() => cc.TxIoAddr3, new PgmEthSNMP(45, 0));
                SetCfgRW(() => cc.TxIoAddr4, new PgmEthSNMP(46, 0));
                SetCfgRW(() => cc.TxIoAddr5, new PgmEthSNMP(47, 0));
                SetCfgRW(() => cc.Pid, new PgmEthSNMP(32, 0));
                SetCfgRW(() => cc.Vid, new PgmEthSNMP(33, 0));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
