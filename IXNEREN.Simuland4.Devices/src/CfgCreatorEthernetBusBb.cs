/*
 * Two creators for an indexed bus config. Each adds one config stamped with the creator's Idx to
 * the base list and, during setup, binds its properties to PgmEthBb or PgmEthIpBb objects built
 * from Idx and a fixed number. The V22 creator binds only TcpPortBus, while the V28 creator also
 * binds SegmentId and the receive and four transmit addresses. Configs of any other exact type go
 * to the base class.
 */
using ShareIxneren;
using IXNEREN.Translates;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorEthernetBusBbV22 : CfgCreatorIndex
    {
        public CfgCreatorEthernetBusBbV22(int idx) : base(idx)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> ret = base.GetConfigs();

            EthernetBbBusV22Config cfg = new EthernetBbBusV22Config();
            // Index ties the config to the same Idx that SetConfigRW uses for its Pgm objects.
            cfg.Index = this.Idx;
            ret.Add(cfg);

            return ret;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(EthernetBbBusV22Config)))
            {
                EthernetBbBusV22Config config = (EthernetBbBusV22Config)c;

                // TcpPortBus uses number 3 here, the same as in the V28 creator.
                SetCfgRW(() => config.TcpPortBus, new PgmEthBb(Idx, 3));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }

    public class CfgCreatorEthernetBusBbV28 : CfgCreatorIndex
    {
        public CfgCreatorEthernetBusBbV28(int idx) : base(idx)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> ret = base.GetConfigs();

            EthernetBbBusV28Config cfg = new EthernetBbBusV28Config();
            cfg.Index = this.Idx;
            ret.Add(cfg);

            return ret;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(EthernetBbBusV28Config)))
            {
                EthernetBbBusV28Config config = (EthernetBbBusV28Config)c;

                SetCfgRW(() => config.SegmentId, new PgmEthBb(Idx, 0));
                SetCfgRW(() => config.TcpPortBus, new PgmEthBb(Idx, 3));
                // Addresses use PgmEthIpBb: RxAddr takes 16, and TxAddr1 to TxAddr4 take the
                // consecutive numbers 32 to 35.
                SetCfgRW(() => config.RxAddr, new PgmEthIpBb(Idx, 16));
                SetCfgRW(() => config.TxAddr1, new PgmEthIpBb(Idx, 32));
                SetCfgRW(() => config.TxAddr2, new PgmEthIpBb(Idx, 33));
                SetCfgRW(() => config.TxAddr3, new PgmEthIpBb(Idx, 34));
                SetCfgRW(() => config.TxAddr4, new PgmEthIpBb(Idx, 35));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
