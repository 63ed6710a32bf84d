/*
 * Describes the indexed V37 mini LAN 485 device as one EthernetMiniLan485V37Config stamped with
 * Idx. SetConfigRW maps its TCP, Pid, Vid and bus address properties to PgmEthSNMP objects, each
 * built from a number and that same Idx. Any other type goes to the V35 creator.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorEthernetMiniLan485V37 : CfgCreatorEthernetMiniLan485V35
    {
        public CfgCreatorEthernetMiniLan485V37(int idx) : base(idx)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            // Builds a new list instead of calling base.GetConfigs, so configs from the V35 parent
            // are not in the result.
            var ret = new List<BaseConfig>();
            var config = new EthernetMiniLan485V37Config();
            config.Index = Idx;
            ret.Add(config);
            return ret;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(EthernetMiniLan485V37Config)))
            {
                EthernetMiniLan485V37Config cc = (EthernetMiniLan485V37Config)c;
                SetCfgRW(() => cc.TcpPortBus, new PgmEthSNMP(2, Idx));
                SetCfgRW(() => cc.TcpClientPort, new PgmEthSNMP(3, Idx));
                SetCfgRW(() => cc.TcpClientIp, new PgmEthSNMP(4, Idx));
                SetCfgRW(() => cc.Pid, new PgmEthSNMP(16, Idx));
                SetCfgRW(() => cc.Vid, new PgmEthSNMP(17, Idx));
                // Bus addresses are numbered in sequence: RxBusAddr is 26 and TxBusAddrN is 26 +
                // N, so TxBusAddr5 is 31.
                SetCfgRW(() => cc.RxBusAddr, new PgmEthSNMP(26, Idx));
                SetCfgRW(() => cc.TxBusAddr1, new PgmEthSNMP(27, Idx));
                SetCfgRW(() => cc.TxBusAddr2, new PgmEthSNMP(28, Idx));
                SetCfgRW(() => cc.TxBusAddr3, new PgmEthSNMP(29, Idx));
                SetCfgRW(() => cc.TxBusAddr4, new PgmEthSNMP(30, Idx));
                SetCfgRW(() => cc.TxBusAddr5, new PgmEthSNMP(31, Idx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
