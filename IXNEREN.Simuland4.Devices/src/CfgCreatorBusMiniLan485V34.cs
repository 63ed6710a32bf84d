/*
 * Creates one BusMiniLan485V34Config per creator index. It binds Mode, Speed, DataBits, Parity,
 * StopBits and CheckTimeout to PgmBusSNMP descriptors carrying Idx. The config is appended after
 * the CfgCreatorIndex list. Any other config type is handed to the base SetConfigRW.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorBusMiniLan485V34 : CfgCreatorIndex
    {
        public CfgCreatorBusMiniLan485V34(int idx) : base(idx)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> L = base.GetConfigs();

            BusMiniLan485V34Config C = new BusMiniLan485V34Config();
            // Index is set from Idx so the config stays paired with the Idx passed to each
            // descriptor.
            C.Index = Idx;
            L.Add(C);

            return L;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(BusMiniLan485V34Config)))
            {
                BusMiniLan485V34Config C = (BusMiniLan485V34Config)c;

                // Mode is typed BusModeLan485MiniV34. The other five bindings use the same
                // descriptor arguments as the V32 creator.
                SetCfgRW(() => C.Mode, new PgmBusSNMP(typeof(BusModeLan485MiniV34), Idx));
                SetCfgRW(() => C.Speed, new PgmBusSNMP(typeof(BusSpeed57k6), Idx));
                SetCfgRW(() => C.DataBits, new PgmBusSNMP(typeof(int), 3, Idx));
                SetCfgRW(() => C.Parity, new PgmBusSNMP(typeof(BusParity), Idx));
                SetCfgRW(() => C.StopBits, new PgmBusSNMP(typeof(BusStopBits), Idx));
                SetCfgRW(() => C.CheckTimeout, new PgmBusSNMP(typeof(int), 6, Idx));

                return;
            }

            base.SetConfigRW(c);
        }
    }
}
