/*
 * Creates one BusMiniLan485V35Config per creator index and binds six serial settings to PgmBusSNMP
 * descriptors carrying Idx. The V38, V41 and 4B2 creators derive from this class directly or in a
 * chain. Each overrides both methods, so this SetConfigRW becomes a fallback step in their lookup.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorBusMiniLan485V35 : CfgCreatorIndex
    {
        public CfgCreatorBusMiniLan485V35(int idx) : base(idx)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            // The list comes from GetConfigs_base_CfgCreatorIndex instead of base.GetConfigs().
            // Every creator derived from this class builds its list the same way.
            List<BaseConfig> L = GetConfigs_base_CfgCreatorIndex();

            BusMiniLan485V35Config C = new BusMiniLan485V35Config();
            C.Index = Idx;
            L.Add(C);

            return L;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(BusMiniLan485V35Config)))
            {
                BusMiniLan485V35Config C = (BusMiniLan485V35Config)c;

                // Mode is typed BusModeLan485MiniV35, which the V38 creator also uses.
                SetCfgRW(() => C.Mode, new PgmBusSNMP(typeof(BusModeLan485MiniV35), Idx));
                SetCfgRW(() => C.Speed, new PgmBusSNMP(typeof(BusSpeed57k6), Idx));
                SetCfgRW(() => C.DataBits, new PgmBusSNMP(typeof(int), 3, Idx));
                SetCfgRW(() => C.Parity, new PgmBusSNMP(typeof(BusParity), Idx));
                SetCfgRW(() => C.StopBits, new PgmBusSNMP(typeof(BusStopBits), Idx));
                SetCfgRW(() => C.CheckTimeout, new PgmBusSNMP(typeof(int), 6, Idx));

                return;
            }

            // Base handling is reached only when the runtime type is not exactly
            // BusMiniLan485V35Config.
            base.SetConfigRW(c);
        }
    }
}
