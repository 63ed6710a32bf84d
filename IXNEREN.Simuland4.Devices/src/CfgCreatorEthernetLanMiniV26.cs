/*
 * Adds one EthernetMiniLan485V26Config to the base configs and binds sixteen of its properties to
 * Pgm objects. The bindings follow the V21 creator, but PgmGlobal, PgmRxAddr and PgmTxAddr are
 * built without the trailing number, and the TCP client port and IP are added.
 */
using ShareIxneren;
using IXNEREN.Translates;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorEthernetLanMiniV26 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> ret = base.GetConfigs();

            ret.Add(new EthernetMiniLan485V26Config());

            return ret;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(EthernetMiniLan485V26Config)))
            {
                EthernetMiniLan485V26Config config = (EthernetMiniLan485V26Config)c;

                // PgmGlobal is given only the number and the property's value type here.
                SetCfgRW(() => config.SegmentId, new PgmGlobal(4, typeof(int)));
                SetCfgRW(() => config.RingIoCompatibility, new PgmGlobal(6, typeof(bool)));
                SetCfgRW(() => config.EnableVoltageTx, new PgmGlobal(7, typeof(bool)));
                SetCfgRW(() => config.RxAddr, new PgmRxAddr());
                // TxAddr1 to TxAddr9 map to slots 0 to 8.
                SetCfgRW(() => config.TxAddr1, new PgmTxAddr(0));
                SetCfgRW(() => config.TxAddr2, new PgmTxAddr(1));
                SetCfgRW(() => config.TxAddr3, new PgmTxAddr(2));
                SetCfgRW(() => config.TxAddr4, new PgmTxAddr(3));
                SetCfgRW(() => config.TxAddr5, new PgmTxAddr(4));
                SetCfgRW(() => config.TxAddr6, new PgmTxAddr(5));
                SetCfgRW(() => config.TxAddr7, new PgmTxAddr(6));
                SetCfgRW(() => config.TxAddr8, new PgmTxAddr(7));
                SetCfgRW(() => config.TxAddr9, new PgmTxAddr(8));
                SetCfgRW(() => config.TcpPortBus, new PgmTcpPort(0));
                // The client port and the client IP both use PgmTcpClient and are told apart by 0
                // and 1.
                SetCfgRW(() => config.TcpClientPort, new PgmTcpClient(0));
                SetCfgRW(() => config.TcpClientIp, new PgmTcpClient(1));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
