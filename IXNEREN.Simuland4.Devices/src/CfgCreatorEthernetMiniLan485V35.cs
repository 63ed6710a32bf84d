/*
 * Adds one EthernetMiniLan485V31Config, the same config class the V31 creator uses, stamped with
 * Idx. It binds the config's TCP settings and bus addresses to PgmEthSNMP objects. Other config
 * types, including subclasses, go to the base handler.
 */
using ShareIxneren;
using IXNEREN.Translates;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorEthernetMiniLan485V35 : CfgCreatorIndex
    {
        public CfgCreatorEthernetMiniLan485V35(int idx) : base(idx)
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
            // This check and the one in the V31 creator match the same type, so each creator binds
            // its own numbers to the shared config class.
            if (c.GetType().Equals(typeof(EthernetMiniLan485V31Config)))
            {
                EthernetMiniLan485V31Config config = (EthernetMiniLan485V31Config)c;

                SetCfgRW(() => config.TcpPortBus, new PgmEthSNMP(2, Idx));
                SetCfgRW(() => config.TcpClientPort, new PgmEthSNMP(3, Idx));
                SetCfgRW(() => config.TcpClientIp, new PgmEthSNMP(4, Idx));
                // Bus addresses use 26 to 31 here, the same run as the Obreto V20 creator, instead
                // of 10 to 15.
                SetCfgRW(() => config.RxBusAddr, new PgmEthSNMP(26, Idx));
                SetCfgRW(() => config.TxBusAddr1, new PgmEthSNMP(27, Idx));
                SetCfgRW(() => config.TxBusAddr2, new PgmEthSNMP(28, Idx));
                SetCfgRW(() => config.TxBusAddr3, new PgmEthSNMP(29, Idx));
                SetCfgRW(() => config.TxBusAddr4, new PgmEthSNMP(30, Idx));
                SetCfgRW(() => config.TxBusAddr5, new PgmEthSNMP(31, Idx));

            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
