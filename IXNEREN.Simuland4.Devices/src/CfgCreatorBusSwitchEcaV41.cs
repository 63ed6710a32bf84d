/*
 * An internal creator that adds a BusSwitchEcaV41Config to the CfgCreator list. It binds Mode and
 * Speed through PgmGlobal20 and DataBits through a PgmGlobal with 5. Other config types go to the
 * base class.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    class CfgCreatorBusSwitchEcaV41 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> L = base.GetConfigs();
            L.Add(new BusSwitchEcaV41Config());

            return L;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(BusSwitchEcaV41Config)))
            {
                BusSwitchEcaV41Config C = (BusSwitchEcaV41Config)c;

                // Mode reuses BusModeSwitchEcaV24. Unlike the EcaV24 creator, this one binds no
                // DevExpcMap.
                SetCfgRW(() => C.Mode, new PgmGlobal20(typeof(BusModeSwitchEcaV24)));
                SetCfgRW(() => C.Speed, new PgmGlobal20(typeof(BusSpeed57k6)));
                SetCfgRW(() => C.DataBits, new PgmGlobal(5, typeof(int)));

                return;
            }

            // Reached only when the runtime type is not exactly BusSwitchEcaV41Config.
            base.SetConfigRW(c);
        }
    }
}
