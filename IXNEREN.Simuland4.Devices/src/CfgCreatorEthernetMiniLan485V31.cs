/*
 * Adds one EthernetMiniLan485V31Config stamped with Idx to the base configs. It binds the config's
 * TCP settings and bus addresses to PgmEthSNMP objects built from a fixed number and Idx. Configs
 * of other exact types go to the base handler.
 */
using ShareIxneren;
using IXNEREN.Translates;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorEthernetMiniLan485V31 : CfgCreatorIndex
    {
        public CfgCreatorEthernetMiniLan485V31(int idx) : base(idx)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> ret = base.GetConfigs();

			EthernetMiniLan485V31Config cfg = new EthernetMiniLan485V31Config();
			cfg.Index = this.Idx;
            ret.Add(cfg);

            return ret;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(EthernetMiniLan485V31Config)))
            {
                EthernetMiniLan485V31Config config = (EthernetMiniLan485V31Config)c;

                // The TCP bus port, client port and client IP take 2, 3 and 4.
                SetCfgRW(() => config.TcpPortBus, new PgmEthSNMP(2, Idx));
                SetCfgRW(() => config.TcpClientPort, new PgmEthSNMP(3, Idx));
                SetCfgRW(() => config.TcpClientIp, new PgmEthSNMP(4, Idx));
                // Bus addresses run consecutively from 10: RxBusAddr takes 10, and TxBusAddr1 to
                // TxBusAddr5 take 11 to 15, unlike the 26 to 31 run in the V35 creator.
                SetCfgRW(() => config.RxBusAddr, new PgmEthSNMP(10, Idx));
                SetCfgRW(() => config.TxBusAddr1, new PgmEthSNMP(11, Idx));
                SetCfgRW(() => config.TxBusAddr2, new PgmEthSNMP(12, Idx));
                SetCfgRW(() => config.TxBusAddr3, new PgmEthSNMP(13, Idx));
                SetCfgRW(() => config.TxBusAddr4, new PgmEthSNMP(14, Idx));
                SetCfgRW(() => config.TxBusAddr5, new PgmEthSNMP(15, Idx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
