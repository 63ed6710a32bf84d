/*
 * Adds an unindexed BusSwitchEV20Config to the CfgCreator list. Mode, DevExpcMap and Speed are
 * bound through PgmGlobal20 descriptors identified by value type alone. DataBits uses a PgmGlobal
 * built with 5. Other types defer to the base.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorBusSwitchEV20 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> L = base.GetConfigs();
            L.Add(new BusSwitchEV20Config());

            return L;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // The type comparison is exact, so subclasses fall through to the base.
            if (c.GetType().Equals(typeof(BusSwitchEV20Config)))
            {
                BusSwitchEV20Config C = (BusSwitchEV20Config)c;

                SetCfgRW(() => C.Mode, new PgmGlobal20(typeof(BusModeSwitchEV20)));
                SetCfgRW(() => C.DevExpcMap, new PgmGlobal20(typeof(BusDevExpcMap)));
                SetCfgRW(() => C.Speed, new PgmGlobal20(typeof(BusSpeed57k6)));
                // DataBits is the only binding here made with PgmGlobal rather than PgmGlobal20.
                SetCfgRW(() => C.DataBits, new PgmGlobal(5, typeof(int)));

                return;
            }

            base.SetConfigRW(c);
        }
    }
}
