/*
 * Adds one EthernetMiniLan232V26Config stamped with Idx to the base configs. It binds the config's
 * TCP client port, client IP and bus port to Pgm objects whose numbers are derived from Idx.
 */
using ShareIxneren;
using IXNEREN.Translates;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorEthernetMiniLan232V26 : CfgCreatorIndex
    {
        public CfgCreatorEthernetMiniLan232V26(int idx) : base(idx)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> ret = base.GetConfigs();

            EthernetMiniLan232V26Config cfg = new EthernetMiniLan232V26Config();
			cfg.Index = this.Idx;
            ret.Add(cfg);

            return ret;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(EthernetMiniLan232V26Config)))
            {
                EthernetMiniLan232V26Config config = (EthernetMiniLan232V26Config)c;

                // Each index owns a block of 16 PgmTcpClient numbers, so Idx 2 gives 32 for the
                // port and 33 for the IP, while PgmTcpPort takes Idx itself.
                SetCfgRW(() => config.TcpClientPort, new PgmTcpClient(Idx * 16));
                SetCfgRW(() => config.TcpClientIp, new PgmTcpClient(1 + Idx * 16));
                SetCfgRW(() => config.TcpPortBus, new PgmTcpPort(Idx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
