/*
 * Adds an unindexed BusMiniLan485V29Config to the list from CfgCreator. Mode, DevExpcMap and Speed
 * are bound through PgmGlobal20 descriptors identified only by their value type. DataBits goes
 * through a PgmGlobal built with 5. Other config types fall through to the base class.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorBusMiniLan485V29 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> L = base.GetConfigs();
            L.Add(new BusMiniLan485V29Config());

            return L;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // The check compares exact runtime types, so subclasses are not handled here.
            if (c.GetType().Equals(typeof(BusMiniLan485V29Config)))
            {
                BusMiniLan485V29Config C = (BusMiniLan485V29Config)c;

                SetCfgRW(() => C.Mode, new PgmGlobal20(typeof(BusModeLan485MiniV29)));
                SetCfgRW(() => C.DevExpcMap, new PgmGlobal20(typeof(BusDevExpcMap)));
                SetCfgRW(() => C.Speed, new PgmGlobal20(typeof(BusSpeed57k6)));
                // DataBits is the only binding here built with PgmGlobal instead of PgmGlobal20.
                SetCfgRW(() => C.DataBits, new PgmGlobal(5, typeof(int)));

                return;
            }

            base.SetConfigRW(c);
        }
    }
}
