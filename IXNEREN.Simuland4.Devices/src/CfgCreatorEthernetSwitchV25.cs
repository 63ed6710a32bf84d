/*
 * Describes the V25 switch as a single EthernetSwitchV25Config that holds both bus and IO
 * settings, appended to the CfgCreator list. SetConfigRW maps the global settings through
 * PgmGlobal and the bus and IO addresses through PgmRxAddr25 and PgmTxAddr25, with Pid.M.BUS or
 * Pid.M.IO as the mode. The TCP port goes through PgmTcpPort(0). Other types go to the base class.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorEthernetSwitchV25 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            var ret = base.GetConfigs();
            var config = new EthernetSwitchV25Config();
            ret.Add(config);
            return ret;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(EthernetSwitchV25Config)))
            {
                EthernetSwitchV25Config cc = (EthernetSwitchV25Config)c;
                // PgmGlobal is given typeof(int) for SegmentId and typeof(bool) for the two flags.
                SetCfgRW(() => cc.SegmentId, new PgmGlobal(Pid.SEGMENT_ID, typeof(int)));
                SetCfgRW(() => cc.RingIoCompatibility, new PgmGlobal(Pid.RING_IO_COMPATIBILITY, typeof(bool)));
                SetCfgRW(() => cc.EnableVoltageTx, new PgmGlobal(Pid.ENABLE_VOLTAGE_TX, typeof(bool)));
                SetCfgRW(() => cc.RxBusAddr, new PgmRxAddr25((int)Pid.M.BUS));
                SetCfgRW(() => cc.RxIoAddr, new PgmRxAddr25((int)Pid.M.IO));
                // The slot argument starts at zero: TxBusAddr1 is slot 0 and TxBusAddr5 is slot 4.
                // The IO addresses use the same 0 to 4 under Pid.M.IO.
                SetCfgRW(() => cc.TxBusAddr1, new PgmTxAddr25((int)Pid.M.BUS, 0));
                SetCfgRW(() => cc.TxBusAddr2, new PgmTxAddr25((int)Pid.M.BUS, 1));
                SetCfgRW(() => cc.TxBusAddr3, new PgmTxAddr25((int)Pid.M.BUS, 2));
                SetCfgRW(() => cc.TxBusAddr4, new PgmTxAddr25((int)Pid.M.BUS, 3));
                SetCfgRW(() => cc.TxBusAddr5, new PgmTxAddr25((int)Pid.M.BUS, 4));
                SetCfgRW(() => cc.TxIoAddr1, new PgmTxAddr25((int)Pid.M.IO, 0));
                SetCfgRW(() => cc.TxIoAddr2, new PgmTxAddr25((int)Pid.M.IO, 1));
                SetCfgRW(() => cc.TxIoAddr3, new PgmTxAddr25((int)Pid.M.IO, 2));
                SetCfgRW(() => cc.TxIoAddr4, new PgmTxAddr25((int)Pid.M.IO, 3));
                SetCfgRW(() => cc.TxIoAddr5, new PgmTxAddr25((int)Pid.M.IO, 4));
                SetCfgRW(() => cc.TcpPortBus, new PgmTcpPort(0));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
