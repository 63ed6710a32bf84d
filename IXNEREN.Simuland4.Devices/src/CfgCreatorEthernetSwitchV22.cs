/*
 * Adds an EthernetLan485V21Config after the base configs and maps it the way
 * CfgCreatorEthernetSwitch maps its V9 config: three PgmGlobal settings, PgmRxAddr for the receive
 * address and PgmTxAddr for nine transmit addresses. The one extra mapping is the TCP port,
 * through PgmTcpPort(0). Other config types fall through to CfgCreator.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorEthernetSwitchV22 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            var ret = base.GetConfigs();
            var config = new EthernetLan485V21Config();
            ret.Add(config);
            return ret;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // The type test is exact, so a subclass of EthernetLan485V21Config does not match
            // here.
            if (c.GetType().Equals(typeof(EthernetLan485V21Config)))
            {
                EthernetLan485V21Config cc = (EthernetLan485V21Config)c;
                SetCfgRW(() => cc.SegmentId, new PgmGlobal(Pid.SEGMENT_ID, typeof(int)));
                SetCfgRW(() => cc.RingIoCompatibility, new PgmGlobal(Pid.RING_IO_COMPATIBILITY, typeof(bool)));
                SetCfgRW(() => cc.EnableVoltageTx, new PgmGlobal(Pid.ENABLE_VOLTAGE_TX, typeof(bool)));
                SetCfgRW(() => cc.RxAddr, new PgmRxAddr());
                // TxAddrN uses slot N - 1, which gives slots 0 to 8 for TxAddr1 to TxAddr9.
                SetCfgRW(() => cc.TxAddr1, new PgmTxAddr(0));
                SetCfgRW(() => cc.TxAddr2, new PgmTxAddr(1));
                SetCfgRW(() => cc.TxAddr3, new PgmTxAddr(2));
                SetCfgRW(() => cc.TxAddr4, new PgmTxAddr(3));
                SetCfgRW(() => cc.TxAddr5, new PgmTxAddr(4));
                SetCfgRW(() => cc.TxAddr6, new PgmTxAddr(5));
                SetCfgRW(() => cc.TxAddr7, new PgmTxAddr(6));
                SetCfgRW(() => cc.TxAddr8, new PgmTxAddr(7));
                SetCfgRW(() => cc.TxAddr9, new PgmTxAddr(8));
                SetCfgRW(() => cc.TcpPortBus, new PgmTcpPort(0));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
