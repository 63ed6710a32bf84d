/*
 * Adds a BusSwitchEV22Config to the CfgCreator list. Mode, DevExpcMap and Speed are bound through
 * PgmGlobal20 descriptors keyed by value type, and DataBits through a PgmGlobal with 5. Configs
 * not exactly of this type are passed to the base.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorBusSwitchEV22 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> L = base.GetConfigs();
            L.Add(new BusSwitchEV22Config());

            return L;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(BusSwitchEV22Config)))
            {
                BusSwitchEV22Config C = (BusSwitchEV22Config)c;

                // Mode is typed BusModeSwitchEV22, which the EV41 creator reuses.
                SetCfgRW(() => C.Mode, new PgmGlobal20(typeof(BusModeSwitchEV22)));
                SetCfgRW(() => C.DevExpcMap, new PgmGlobal20(typeof(BusDevExpcMap)));
                SetCfgRW(() => C.Speed, new PgmGlobal20(typeof(BusSpeed57k6)));
                // DataBits is bound with PgmGlobal and the number 5, as in the other
                // PgmGlobal20-based creators.
                SetCfgRW(() => C.DataBits, new PgmGlobal(5, typeof(int)));

                return;
            }

            base.SetConfigRW(c);
        }
    }
}
