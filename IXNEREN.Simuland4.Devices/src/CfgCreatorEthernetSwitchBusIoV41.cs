/*
 * Pairs the V25 bus config with a V41 IO config: GetConfigs appends EthernetSwitchBusV25Config and
 * then EthernetSwitchIoV41Config to the base list. SetConfigRW maps each config by exact type to
 * PgmTcpPort, PgmRxAddr25 and PgmTxAddr25 objects. Neither half gets the SegmentId,
 * RingIoCompatibility or EnableVoltageTx mappings. Other types go to CfgCreator.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorEthernetSwitchBusIoV41 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            var ret = base.GetConfigs();
            var configv25 = new EthernetSwitchBusV25Config();
            ret.Add(configv25);
            var config = new EthernetSwitchIoV41Config();
            ret.Add(config);
            return ret;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(EthernetSwitchBusV25Config)))
            {
                EthernetSwitchBusV25Config cc = (EthernetSwitchBusV25Config)c;
                // Same bus layout as the bus branch in CfgCreatorEthernetSwitchBusIoV25: TCP port
                // at slot 0, receive address under Pid.M.BUS, and TxBusAddrN at slot N - 1.
                SetCfgRW(() => cc.TcpPortBus, new PgmTcpPort(0));
                SetCfgRW(() => cc.RxBusAddr, new PgmRxAddr25((int)Pid.M.BUS));
                SetCfgRW(() => cc.TxBusAddr1, new PgmTxAddr25((int)Pid.M.BUS, 0));
                SetCfgRW(() => cc.TxBusAddr2, new PgmTxAddr25((int)Pid.M.BUS, 1));
                SetCfgRW(() => cc.TxBusAddr3, new PgmTxAddr25((int)Pid.M.BUS, 2));
                SetCfgRW(() => cc.TxBusAddr4, new PgmTxAddr25((int)Pid.M.BUS, 3));
                SetCfgRW(() => cc.TxBusAddr5, new PgmTxAddr25((int)Pid.M.BUS, 4));
            }
            else if (c.GetType().Equals(typeof(EthernetSwitchIoV41Config)))
            {
                EthernetSwitchIoV41Config cc = (EthernetSwitchIoV41Config)c;
                // Same IO address layout as the V25 IO config, with Pid.M.IO as the mode argument.
                SetCfgRW(() => cc.RxIoAddr, new PgmRxAddr25((int)Pid.M.IO));
                SetCfgRW(() => cc.TxIoAddr1, new PgmTxAddr25((int)Pid.M.IO, 0));
                SetCfgRW(() => cc.TxIoAddr2, new PgmTxAddr25((int)Pid.M.IO, 1));
                SetCfgRW(() => cc.TxIoAddr3, new PgmTxAddr25((int)Pid.M.IO, 2));
                SetCfgRW(() => cc.TxIoAddr4, new PgmTxAddr25((int)Pid.M.IO, 3));
                SetCfgRW(() => cc.TxIoAddr5, new PgmTxAddr25((int)Pid.M.IO, 4));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
