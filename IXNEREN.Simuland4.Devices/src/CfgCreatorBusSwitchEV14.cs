/*
 * Adds a BusSwitchEV14Config to the CfgCreator list. It binds Mode, Speed and DataBits to
 * PgmGlobal descriptors with leading numbers 1, 3 and 5. Configs of other types go to the base.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorBusSwitchEV14 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> L = base.GetConfigs();
            L.Add(new BusSwitchEV14Config());

            return L;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Only an exact BusSwitchEV14Config runtime type is handled here.
            if (c.GetType().Equals(typeof(BusSwitchEV14Config)))
            {
                BusSwitchEV14Config C = (BusSwitchEV14Config)c;

                SetCfgRW(() => C.Mode, new PgmGlobal(1, typeof(BusExpOffsetMode)));
                // Speed is typed BusSpeed57k6, unlike the BusSpeed19k2 used by the EV12 creator.
                SetCfgRW(() => C.Speed, new PgmGlobal(3, typeof(BusSpeed57k6)));
                SetCfgRW(() => C.DataBits, new PgmGlobal(5, typeof(int)));

                return;
            }

            base.SetConfigRW(c);
        }
    }
}
