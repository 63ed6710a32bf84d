/*
 * Adds one EthernetMiniLan232V31Config stamped with Idx to the base configs and binds its bus
 * port, client port and client IP to PgmEthSNMP objects. Configs of other exact types go to the
 * base handler.
 */
using ShareIxneren;
using IXNEREN.Translates;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorEthernetMiniLan232V31 : CfgCreatorIndex
    {
        public CfgCreatorEthernetMiniLan232V31(int idx) : base(idx)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> ret = base.GetConfigs();

            EthernetMiniLan232V31Config cfg = new EthernetMiniLan232V31Config();
			cfg.Index = this.Idx;
            ret.Add(cfg);

            return ret;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(EthernetMiniLan232V31Config)))
            {
                EthernetMiniLan232V31Config config = (EthernetMiniLan232V31Config)c;

                // The fixed numbers 2, 3 and 4 match those used by the other PgmEthSNMP creators,
                // with Idx passed as the second argument.
                SetCfgRW(() => config.TcpPortBus, new PgmEthSNMP(2, Idx));
                SetCfgRW(() => config.TcpClientPort, new PgmEthSNMP(3, Idx));
                SetCfgRW(() => config.TcpClientIp, new PgmEthSNMP(4, Idx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
