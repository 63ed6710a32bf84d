/*
 * Adds a BusLan485V9Config to the config list from CfgCreator. For read/write setup, it binds that
 * config's Mode, Port, Speed and DataBits properties to PgmGlobal descriptors, each built with a
 * leading integer, a value type and the shared 74. Any other config type is passed to the base
 * class.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorBusLan485V9 : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> L = base.GetConfigs();
            L.Add(new BusLan485V9Config());

            return L;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // The runtime type must match exactly, so an instance of a subclass of
            // BusLan485V9Config skips this block and falls through to base.SetConfigRW.
            if (c.GetType().Equals(typeof(BusLan485V9Config)))
            {
                BusLan485V9Config C = (BusLan485V9Config)c;


                // Each lambda names the property to bind, and the descriptor beside it supplies
                // the value type.
                SetCfgRW(() => C.Mode, new PgmGlobal(1, typeof(BusExpOffsetMode), 74));
                SetCfgRW(() => C.Port, new PgmGlobal(2, typeof(BusModeRingIo), 74));

                SetCfgRW(() => C.Speed, new PgmGlobal(3, typeof(BusSpeed19k2), 74));
                SetCfgRW(() => C.DataBits, new PgmGlobal(5, typeof(int), 74));
                return;
            }

            base.SetConfigRW(c);
        }

    }
}
