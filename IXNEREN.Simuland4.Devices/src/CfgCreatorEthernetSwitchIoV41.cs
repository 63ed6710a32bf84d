/*
 * Adds an EthernetSwitchIoV41Config to the CfgCreator list. For that exact type it maps the IO
 * receive address and five IO transmit addresses with Pid.M.IO as the mode, and sends every other
 * type to the base.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorEthernetSwitchIoV41 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            var ret = base.GetConfigs();
            var config = new EthernetSwitchIoV41Config();
            ret.Add(config);
            return ret;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(EthernetSwitchIoV41Config)))
            {
                EthernetSwitchIoV41Config cc = (EthernetSwitchIoV41Config)c;
                SetCfgRW(() => cc.RxIoAddr, new PgmRxAddr25((int)Pid.M.IO));
                // Slots start at 0, so TxIoAddrN maps to slot N - 1 and TxIoAddr5 to slot 4.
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
