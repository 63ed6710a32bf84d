/*
 * Splits the V25 switch into a bus config (EthernetSwitchBusV25Config) and an IO config
 * (EthernetSwitchIoV25Config), both appended after the base list. SetConfigRW picks the mappings
 * for each config by its exact runtime type. Bus properties pass Pid.M.BUS to PgmRxAddr25 and
 * PgmTxAddr25 and IO properties pass Pid.M.IO, so the same two classes serve both halves.
 * Unmatched types are handed to CfgCreator.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorEthernetSwitchBusIoV25 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            // Order of the result: base configs first, then the bus config, then the IO config.
            var ret = base.GetConfigs();
            
            var configv25 = new EthernetSwitchBusV25Config();
            
            ret.Add(configv25);
            
            var config = new EthernetSwitchIoV25Config();
            ret.Add(config);

            return ret;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Each branch compares the exact runtime type, so a subclass of one of these configs
            // skips its branch and ends up in base.SetConfigRW.
            if (c.GetType().Equals(typeof(EthernetSwitchV25Config)))
            {
                EthernetSwitchV25Config cc = (EthernetSwitchV25Config)c;
                SetCfgRW(() => cc.SegmentId, new PgmGlobal(Pid.SEGMENT_ID, typeof(int)));
                SetCfgRW(() => cc.RingIoCompatibility, new PgmGlobal(Pid.RING_IO_COMPATIBILITY, typeof(bool)));
                SetCfgRW(() => cc.EnableVoltageTx, new PgmGlobal(Pid.ENABLE_VOLTAGE_TX, typeof(bool)));
                SetCfgRW(() => cc.RxBusAddr, new PgmRxAddr25((int)Pid.M.BUS));
                SetCfgRW(() => cc.RxIoAddr, new PgmRxAddr25((int)Pid.M.IO));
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
            else if (c.GetType().Equals(typeof(EthernetSwitchBusV25Config)))
            {
                // The bus half holds only bus addresses and the TCP port. In this class the
                // SegmentId, RingIoCompatibility and EnableVoltageTx mappings are on the IO half.
                EthernetSwitchBusV25Config cc = (EthernetSwitchBusV25Config)c;
                SetCfgRW(() => cc.RxBusAddr, new PgmRxAddr25((int)Pid.M.BUS));
                // The second argument is the slot and starts at zero: TxBusAddrN uses N - 1, so
                // TxBusAddr5 maps to slot 4.
                SetCfgRW(() => cc.TxBusAddr1, new PgmTxAddr25((int)Pid.M.BUS, 0));
                SetCfgRW(() => cc.TxBusAddr2, new PgmTxAddr25((int)Pid.M.BUS, 1));
                SetCfgRW(() => cc.TxBusAddr3, new PgmTxAddr25((int)Pid.M.BUS, 2));
                SetCfgRW(() => cc.TxBusAddr4, new PgmTxAddr25((int)Pid.M.BUS, 3));
                SetCfgRW(() => cc.TxBusAddr5, new PgmTxAddr25((int)Pid.M.BUS, 4));
                SetCfgRW(() => cc.TcpPortBus, new PgmTcpPort(0));
            }
            else if (c.GetType().Equals(typeof(EthernetSwitchIoV25Config)))
            {
                // IO half: the three PgmGlobal settings, the IO receive address and five IO
                // transmit addresses, with the same slot numbering as the bus half.
                EthernetSwitchIoV25Config cc = (EthernetSwitchIoV25Config)c;
                SetCfgRW(() => cc.SegmentId, new PgmGlobal(Pid.SEGMENT_ID, typeof(int)));
                SetCfgRW(() => cc.RingIoCompatibility, new PgmGlobal(Pid.RING_IO_COMPATIBILITY, typeof(bool)));
                SetCfgRW(() => cc.EnableVoltageTx, new PgmGlobal(Pid.ENABLE_VOLTAGE_TX, typeof(bool)));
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
