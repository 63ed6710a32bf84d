/*
 * An internal creator that adds a BusSwitchEcaV24Config to the CfgCreator list. Mode, DevExpcMap
 * and Speed are bound through PgmGlobal20 descriptors, and DataBits through a PgmGlobal with 5.
 * Any config not exactly of this type defers to the base.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    class CfgCreatorBusSwitchEcaV24 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> L = base.GetConfigs();
            L.Add(new BusSwitchEcaV24Config());

            return L;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // The test is on exact runtime type, so derived configs fall through.
            if (c.GetType().Equals(typeof(BusSwitchEcaV24Config)))
            {
                BusSwitchEcaV24Config C = (BusSwitchEcaV24Config)c;

                // Mode is typed BusModeSwitchEcaV24, which the EcaV41 creator also uses.
                SetCfgRW(() => C.Mode, new PgmGlobal20(typeof(BusModeSwitchEcaV24)));
                SetCfgRW(() => C.DevExpcMap, new PgmGlobal20(typeof(BusDevExpcMap)));
                SetCfgRW(() => C.Speed, new PgmGlobal20(typeof(BusSpeed57k6)));
                SetCfgRW(() => C.DataBits, new PgmGlobal(5, typeof(int)));

                return;
            }

            base.SetConfigRW(c);
        }
    }
}
