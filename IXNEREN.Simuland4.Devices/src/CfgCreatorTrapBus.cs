/*
 * Builds the bus trap table entry for one index. GetConfigs appends a BusTrapTableConfig to the
 * base list. SetConfigRW stamps that config with the stored index and name, then binds its
 * transmit and receive over-time flags to PgmTrapSnmpEnable objects at that index.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorTrapBus : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorTrapBus(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> res = base.GetConfigs();
            res.Add(new BusTrapTableConfig());
            return res;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // GetType().Equals matches only this exact runtime type, so a subclass of
            // BusTrapTableConfig falls through to the base handler.
            if (c.GetType().Equals(typeof(BusTrapTableConfig)))
            {
                BusTrapTableConfig cc = (BusTrapTableConfig)c;
                cc.Index = MyIdx;
                cc.TrapName = MyName;
                SetCfgRW(() => cc.BusTxTrapOverTime, new PgmTrapSnmpEnable("7.1.1.1.2", MyIdx));
                SetCfgRW(() => cc.BusRxTrapOverTime, new PgmTrapSnmpEnable("7.1.1.1.3", MyIdx));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
