/*
 * Adds a BusSwitchEV41Config to the CfgCreator list. It binds Mode and Speed through PgmGlobal20
 * and DataBits through a PgmGlobal with 5. Any other config type goes to the base class.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorBusSwitchEV41 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> L = base.GetConfigs();
            L.Add(new BusSwitchEV41Config());

            return L;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(BusSwitchEV41Config)))
            {
                BusSwitchEV41Config C = (BusSwitchEV41Config)c;

                // Mode reuses BusModeSwitchEV22. No DevExpcMap binding is made for this config.
                SetCfgRW(() => C.Mode, new PgmGlobal20(typeof(BusModeSwitchEV22)));
                SetCfgRW(() => C.Speed, new PgmGlobal20(typeof(BusSpeed57k6)));
                SetCfgRW(() => C.DataBits, new PgmGlobal(5, typeof(int)));

                return;
            }

            // Reached only when the runtime type is not exactly BusSwitchEV41Config.
            base.SetConfigRW(c);
        }
    }
}
