/*
 * Adds a BusSwitchEV12Config to the CfgCreator list. It binds Mode, Speed and DataBits to
 * PgmGlobal descriptors with leading numbers 1, 3 and 5. Other config types are passed to the
 * base.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorBusSwitchEV12 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> L = base.GetConfigs();
            L.Add(new BusSwitchEV12Config());

            return L;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // The type test is exact, so a derived config class would not match here.
            if (c.GetType().Equals(typeof(BusSwitchEV12Config)))
            {
                BusSwitchEV12Config C = (BusSwitchEV12Config)c;

                SetCfgRW(() => C.Mode, new PgmGlobal(1, typeof(BusExpOffsetMode)));
                // Speed is typed BusSpeed19k2. The EV14 creator binds the same slot with
                // BusSpeed57k6.
                SetCfgRW(() => C.Speed, new PgmGlobal(3, typeof(BusSpeed19k2)));
                SetCfgRW(() => C.DataBits, new PgmGlobal(5, typeof(int)));

                return;
            }

            base.SetConfigRW(c);
        }
    }
}
