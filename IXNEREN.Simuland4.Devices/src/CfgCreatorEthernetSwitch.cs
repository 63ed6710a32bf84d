/*
 * Returns the base configuration list plus an EthernetLan485V9Config. When that exact type reaches
 * SetConfigRW, each property is paired with a programmer object: three global settings go through
 * PgmGlobal, which also receives typeof(int) or typeof(bool), the receive address goes through
 * PgmRxAddr, and nine transmit addresses go through PgmTxAddr. Any other config type falls through
 * to CfgCreator.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorEthernetSwitch : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            var ret = base.GetConfigs();            
            var config = new EthernetLan485V9Config();
            ret.Add(config);
            return ret;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(EthernetLan485V9Config)))
            {
                EthernetLan485V9Config cc = (EthernetLan485V9Config)c;
                SetCfgRW(() => cc.SegmentId, new PgmGlobal(Pid.SEGMENT_ID, typeof(int)));
                SetCfgRW(() => cc.RingIoCompatibility, new PgmGlobal(Pid.RING_IO_COMPATIBILITY, typeof(bool)));
                SetCfgRW(() => cc.EnableVoltageTx, new PgmGlobal(Pid.ENABLE_VOLTAGE_TX, typeof(bool)));
                SetCfgRW(() => cc.RxAddr, new PgmRxAddr());
                // Transmit slots start at zero: TxAddrN uses PgmTxAddr(N - 1), so TxAddr1 is slot
                // 0 and TxAddr9 is slot 8.
                SetCfgRW(() => cc.TxAddr1, new PgmTxAddr(0));
                SetCfgRW(() => cc.TxAddr2, new PgmTxAddr(1));
                SetCfgRW(() => cc.TxAddr3, new PgmTxAddr(2));
                SetCfgRW(() => cc.TxAddr4, new PgmTxAddr(3));
                SetCfgRW(() => cc.TxAddr5, new PgmTxAddr(4));
                SetCfgRW(() => cc.TxAddr6, new PgmTxAddr(5));
                SetCfgRW(() => cc.TxAddr7, new PgmTxAddr(6));
                SetCfgRW(() => cc.TxAddr8, new PgmTxAddr(7));
                SetCfgRW(() => cc.TxAddr9, new PgmTxAddr(8));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
