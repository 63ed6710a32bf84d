/*
 * Appends one EthernetSwitchBusV25ConfigSNMP, stamped with the creator's Idx, to the configs from
 * CfgCreatorIndex. Its TCP port and bus addresses are mapped to PgmEthSNMP objects, each given a
 * number and that same Idx. Other types go to CfgCreatorIndex.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorEthernetSwitchBusV25SNMP : CfgCreatorIndex
    {
        public CfgCreatorEthernetSwitchBusV25SNMP(int idx) : base(idx)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            var ret = base.GetConfigs();
            var config = new EthernetSwitchBusV25ConfigSNMP();
            // Index carries the same Idx that every PgmEthSNMP below receives.
            config.Index = Idx;
            ret.Add(config);
            return ret;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(EthernetSwitchBusV25ConfigSNMP)))
            {
                EthernetSwitchBusV25ConfigSNMP cc = (EthernetSwitchBusV25ConfigSNMP)c;
                SetCfgRW(() => cc.TcpPortBus, new PgmEthSNMP(2, Idx));
                SetCfgRW(() => cc.RxBusAddr, new PgmEthSNMP(10, Idx));
                // RxBusAddr is 10 and TxBusAddrN is 10 + N, so TxBusAddr1 is 11 and TxBusAddr5 is
                // 15.
                SetCfgRW(() => cc.TxBusAddr1, new PgmEthSNMP(11, Idx));
                SetCfgRW(() => cc.TxBusAddr2, new PgmEthSNMP(12, Idx));
                SetCfgRW(() => cc.TxBusAddr3, new PgmEthSNMP(13, Idx));
                SetCfgRW(() => cc.TxBusAddr4, new PgmEthSNMP(14, Idx));
                SetCfgRW(() => cc.TxBusAddr5, new PgmEthSNMP(15, Idx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
