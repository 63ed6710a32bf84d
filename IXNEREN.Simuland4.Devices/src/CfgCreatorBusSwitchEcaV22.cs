/*
 * An internal creator that adds a BusSwitchEcaV22Config to the CfgCreator list. Mode, DevExpcMap
 * and Speed are bound through PgmGlobal20 descriptors keyed by value type, and DataBits through a
 * PgmGlobal with 5. Other config types are handed to the base.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    class CfgCreatorBusSwitchEcaV22 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> L = base.GetConfigs();
            L.Add(new BusSwitchEcaV22Config());

            return L;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Only an exact runtime type match is handled here.
            if (c.GetType().Equals(typeof(BusSwitchEcaV22Config)))
            {
                BusSwitchEcaV22Config C = (BusSwitchEcaV22Config)c;

                // Mode is typed BusModeSwitchEcaV22.
                SetCfgRW(() => C.Mode, new PgmGlobal20(typeof(BusModeSwitchEcaV22)));
                SetCfgRW(() => C.DevExpcMap, new PgmGlobal20(typeof(BusDevExpcMap)));
                SetCfgRW(() => C.Speed, new PgmGlobal20(typeof(BusSpeed57k6)));
                SetCfgRW(() => C.DataBits, new PgmGlobal(5, typeof(int)));

                return;
            }

            base.SetConfigRW(c);
        }
    }
}
