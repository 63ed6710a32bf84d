/*
 * Built the same way as the V25 SNMP bus creator: one EthernetSwitchBusV54ConfigSNMP carrying the
 * creator's Idx is appended to the CfgCreatorIndex list, and its properties map to PgmEthSNMP
 * objects with that Idx. It uses different numbers and adds Pid and Vid mappings.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorEthernetSwitchBusV54SNMP : CfgCreatorIndex
    {
        public CfgCreatorEthernetSwitchBusV54SNMP(int idx) : base(idx)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            var ret = base.GetConfigs();
            var config = new EthernetSwitchBusV54ConfigSNMP();
            config.Index = Idx;
            ret.Add(config);
            return ret;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(EthernetSwitchBusV54ConfigSNMP)))
            {
                EthernetSwitchBusV54ConfigSNMP cc = (EthernetSwitchBusV54ConfigSNMP)c;
                SetCfgRW(() => cc.TcpPortBus, new PgmEthSNMP(2, Idx));
                // RxBusAddr is 26 and TxBusAddrN is 26 + N (27 to 31). Pid and Vid use 16 and 17,
                // the same numbers as the V37 mini LAN creator.
                SetCfgRW(() => cc.RxBusAddr, new PgmEthSNMP(26, Idx));
                SetCfgRW(() => cc.TxBusAddr1, new PgmEthSNMP(27, Idx));
                SetCfgRW(() => cc.TxBusAddr2, new PgmEthSNMP(28, Idx));
                SetCfgRW(() => cc.TxBusAddr3, new PgmEthSNMP(29, Idx));
                SetCfgRW(() => cc.TxBusAddr4, new PgmEthSNMP(30, Idx));
                SetCfgRW(() => cc.TxBusAddr5, new PgmEthSNMP(31, Idx));
                SetCfgRW(() => cc.Pid, new PgmEthSNMP(16, Idx));
                SetCfgRW(() => cc.Vid, new PgmEthSNMP(17, Idx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
