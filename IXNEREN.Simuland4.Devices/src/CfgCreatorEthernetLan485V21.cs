/*
 * Adds one EthernetLan485V21Config, without an index, to the base configs. It binds the config's
 * segment, flag, address and TCP port properties to Pgm objects built from fixed numbers. Configs
 * of other exact types fall to the base handler.
 */
using ShareIxneren;
using IXNEREN.Translates;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorEthernetLan485V21 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> ret = base.GetConfigs();

            ret.Add(new EthernetLan485V21Config());

            return ret;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(EthernetLan485V21Config)))
            {
                EthernetLan485V21Config config = (EthernetLan485V21Config)c;

                // Each PgmGlobal gets a number, the value type its property holds (int or bool),
                // and 74, which all three global settings share.
                SetCfgRW(() => config.SegmentId, new PgmGlobal(4, typeof(int), 74));
                SetCfgRW(() => config.RingIoCompatibility, new PgmGlobal(6, typeof(bool), 74));
                SetCfgRW(() => config.EnableVoltageTx, new PgmGlobal(7, typeof(bool), 74));
                SetCfgRW(() => config.RxAddr, new PgmRxAddr(70));
                // TxAddr1 to TxAddr9 map to numbers 0 to 8, all with 72; RxAddr alone uses 70.
                SetCfgRW(() => config.TxAddr1, new PgmTxAddr(0, 72));
                SetCfgRW(() => config.TxAddr2, new PgmTxAddr(1, 72));
                SetCfgRW(() => config.TxAddr3, new PgmTxAddr(2, 72));
                SetCfgRW(() => config.TxAddr4, new PgmTxAddr(3, 72));
                SetCfgRW(() => config.TxAddr5, new PgmTxAddr(4, 72));
                SetCfgRW(() => config.TxAddr6, new PgmTxAddr(5, 72));
                SetCfgRW(() => config.TxAddr7, new PgmTxAddr(6, 72));
                SetCfgRW(() => config.TxAddr8, new PgmTxAddr(7, 72));
                SetCfgRW(() => config.TxAddr9, new PgmTxAddr(8, 72));
                // TcpPortBus is the one binding this creator has beyond the V9 creator's list.
                SetCfgRW(() => config.TcpPortBus, new PgmTcpPort(0));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
