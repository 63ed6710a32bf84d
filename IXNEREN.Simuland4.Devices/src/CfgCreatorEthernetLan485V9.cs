/*
 * Adds one EthernetLan485V9Config to the base configs. It binds the config's segment id, two bool
 * flags, receive address and nine transmit addresses to Pgm objects built from fixed numbers, but
 * unlike the V21 creator it binds no TCP port. Configs of other exact types fall to the base
 * handler.
 */
using ShareIxneren;
using IXNEREN.Translates;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorEthernetLan485V9 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> ret = base.GetConfigs();

            ret.Add(new EthernetLan485V9Config());

            return ret;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(EthernetLan485V9Config)))
            {
                EthernetLan485V9Config config = (EthernetLan485V9Config)c;

                // Each PgmGlobal is given the value type of its property (int for SegmentId, bool
                // for the two flags) and the shared number 74.
                SetCfgRW(() => config.SegmentId, new PgmGlobal(4, typeof(int), 74));
                SetCfgRW(() => config.RingIoCompatibility, new PgmGlobal(6, typeof(bool), 74));
                SetCfgRW(() => config.EnableVoltageTx, new PgmGlobal(7, typeof(bool), 74));
                SetCfgRW(() => config.RxAddr, new PgmRxAddr(70));
                // Transmit slots count from 0, so TxAddr1 is 0 and TxAddr9 is 8, each with 72.
                SetCfgRW(() => config.TxAddr1, new PgmTxAddr(0, 72));
                SetCfgRW(() => config.TxAddr2, new PgmTxAddr(1, 72));
                SetCfgRW(() => config.TxAddr3, new PgmTxAddr(2, 72));
                SetCfgRW(() => config.TxAddr4, new PgmTxAddr(3, 72));
                SetCfgRW(() => config.TxAddr5, new PgmTxAddr(4, 72));
                SetCfgRW(() => config.TxAddr6, new PgmTxAddr(5, 72));
                SetCfgRW(() => config.TxAddr7, new PgmTxAddr(6, 72));
                SetCfgRW(() => config.TxAddr8, new PgmTxAddr(7, 72));
                SetCfgRW(() => config.TxAddr9, new PgmTxAddr(8, 72));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
