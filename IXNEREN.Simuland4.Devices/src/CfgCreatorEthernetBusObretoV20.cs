/*
 * Adds one EthernetBusObretoV20Config, stamped with Idx, to the base configs and binds eleven of
 * its properties to PgmEthSNMP objects, each built from a fixed number and Idx. Configs of other
 * exact types fall to the base handler.
 */
using ShareIxneren;
using IXNEREN.Translates;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorEthernetBusObretoV20 : CfgCreatorIndex
    {
        public CfgCreatorEthernetBusObretoV20(int idx) : base(idx)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> ret = base.GetConfigs();

            EthernetBusObretoV20Config cfg = new EthernetBusObretoV20Config();
            cfg.Index = this.Idx;
            ret.Add(cfg);

            return ret;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(EthernetBusObretoV20Config)))
            {
                EthernetBusObretoV20Config config = (EthernetBusObretoV20Config)c;

                // PgmEthSNMP takes the fixed number first and Idx second; the three TCP settings
                // use 2, 3 and 4.
                SetCfgRW(() => config.TcpPortBus, new PgmEthSNMP(2, Idx));
                SetCfgRW(() => config.TcpClientPort, new PgmEthSNMP(3, Idx));
                SetCfgRW(() => config.TcpClientIp, new PgmEthSNMP(4, Idx));
                // Bus addresses use a consecutive run: RxBusAddr takes 26, then TxBusAddr1 to
                // TxBusAddr5 take 27 to 31.
                SetCfgRW(() => config.RxBusAddr, new PgmEthSNMP(26, Idx));
                SetCfgRW(() => config.TxBusAddr1, new PgmEthSNMP(27, Idx));
                SetCfgRW(() => config.TxBusAddr2, new PgmEthSNMP(28, Idx));
                SetCfgRW(() => config.TxBusAddr3, new PgmEthSNMP(29, Idx));
                SetCfgRW(() => config.TxBusAddr4, new PgmEthSNMP(30, Idx));
                SetCfgRW(() => config.TxBusAddr5, new PgmEthSNMP(31, Idx));
                // Pid and Vid sit outside that run, at 16 and 17.
                SetCfgRW(() => config.Pid, new PgmEthSNMP(16, Idx));
                SetCfgRW(() => config.Vid, new PgmEthSNMP(17, Idx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
