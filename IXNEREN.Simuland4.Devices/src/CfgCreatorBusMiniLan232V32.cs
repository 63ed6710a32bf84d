/*
 * Creates one BusMiniLan232V32Config per creator index and binds five serial settings to
 * PgmBusSNMP descriptors that each carry Idx. GetConfigs appends the new config after whatever
 * CfgCreatorIndex returns. SetConfigRW handles only that exact type and hands every other config
 * to the base.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorBusMiniLan232V32 : CfgCreatorIndex
    {
        public CfgCreatorBusMiniLan232V32(int idx) : base(idx)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> L = base.GetConfigs();

            BusMiniLan232V32Config C = new BusMiniLan232V32Config();
            // Index is set from Idx so the config matches the index used in its bindings.
            C.Index = Idx;
            L.Add(C);

            return L;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(BusMiniLan232V32Config)))
            {
                BusMiniLan232V32Config C = (BusMiniLan232V32Config)c;

                SetCfgRW(() => C.Mode, new PgmBusSNMP(typeof(BusModeLan232MiniV26), Idx));
                SetCfgRW(() => C.Speed, new PgmBusSNMP(typeof(BusSpeed57k6), Idx));
                // DataBits uses the overload with an extra integer, here 3, between the type and
                // Idx. The enum-typed properties pass only the type and Idx.
                SetCfgRW(() => C.DataBits, new PgmBusSNMP(typeof(int), 3, Idx));
                SetCfgRW(() => C.Parity, new PgmBusSNMP(typeof(BusParity), Idx));
                SetCfgRW(() => C.StopBits, new PgmBusSNMP(typeof(BusStopBits), Idx));

                return;
            }

            base.SetConfigRW(c);
        }
    }
}
