/*
 * Adds three configs to the base list: a bus config, one EthernetObretoD3V14Config with Index 1,
 * and an IO config. Setup dispatches on exact type. Bus and IO addresses go to PgmRxAddr25 and
 * PgmTxAddr25, with first argument 1 for bus and 2 for IO, and the D3 config's TCP port comes from
 * its own Index. The D3V14 creator differs only in adding a second D3 config.
 */
using ShareIxneren;
using IXNEREN.Translates;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorEthernetObretoD2V14 : CfgCreator
    {
        public CfgCreatorEthernetObretoD2V14()
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> ret = base.GetConfigs();

            ret.Add(new EthernetSwitchBusV25Config());
            EthernetObretoD3V14Config c1d3 = new EthernetObretoD3V14Config();
            // SetConfigRW reads this Index back from the config to build PgmTcpPort(1).
            c1d3.Index = 1;
            ret.Add(c1d3);
            ret.Add(new EthernetSwitchIoV41Config());

            return ret;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(EthernetSwitchBusV25Config)))
            {
                EthernetSwitchBusV25Config config = (EthernetSwitchBusV25Config)c;

                // The bus config's TCP port uses 0, which differs from the D3 config's Index of 1.
                SetCfgRW(() => config.TcpPortBus, new PgmTcpPort(0));
                SetCfgRW(() => config.RxBusAddr, new PgmRxAddr25(1));
                // Transmit addresses 1 to 5 map to slots 0 to 4 under first argument 1, and the IO
                // branch repeats this with 2.
                SetCfgRW(() => config.TxBusAddr1, new PgmTxAddr25(1, 0));
                SetCfgRW(() => config.TxBusAddr2, new PgmTxAddr25(1, 1));
                SetCfgRW(() => config.TxBusAddr3, new PgmTxAddr25(1, 2));
                SetCfgRW(() => config.TxBusAddr4, new PgmTxAddr25(1, 3));
                SetCfgRW(() => config.TxBusAddr5, new PgmTxAddr25(1, 4));
            }
            else if (c.GetType().Equals(typeof(EthernetSwitchIoV41Config)))
            {
                EthernetSwitchIoV41Config config = (EthernetSwitchIoV41Config)c;

                SetCfgRW(() => config.RxIoAddr, new PgmRxAddr25(2));
                SetCfgRW(() => config.TxIoAddr1, new PgmTxAddr25(2, 0));
                SetCfgRW(() => config.TxIoAddr2, new PgmTxAddr25(2, 1));
                SetCfgRW(() => config.TxIoAddr3, new PgmTxAddr25(2, 2));
                SetCfgRW(() => config.TxIoAddr4, new PgmTxAddr25(2, 3));
                SetCfgRW(() => config.TxIoAddr5, new PgmTxAddr25(2, 4));

            }
            else if (c.GetType().Equals(typeof(EthernetObretoD3V14Config)))
            {
                EthernetObretoD3V14Config config = (EthernetObretoD3V14Config)c;
                SetCfgRW(() => config.TcpPortBus, new PgmTcpPort(config.Index));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
