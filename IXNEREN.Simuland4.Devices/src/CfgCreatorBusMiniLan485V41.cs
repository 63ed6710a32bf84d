/*
 * Creates one BusMiniLan485V41Config per creator index and binds seven settings to PgmBusSNMP
 * descriptors carrying Idx. Only the Mode type differs from the V38 bindings. It derives from the
 * V38 creator, so unmatched configs fall through the V38 and V35 type checks before reaching
 * CfgCreatorIndex.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorBusMiniLan485V41 : CfgCreatorBusMiniLan485V38
    {
        public CfgCreatorBusMiniLan485V41(int idx) : base(idx)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            // The helper is used instead of base.GetConfigs(), which would run the V38 override
            // and append its config too.
            List<BaseConfig> L = GetConfigs_base_CfgCreatorIndex();

            BusMiniLan485V41Config C = new BusMiniLan485V41Config();
            C.Index = Idx;
            L.Add(C);

            return L;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(BusMiniLan485V41Config)))
            {
                BusMiniLan485V41Config C = (BusMiniLan485V41Config)c;

                // Mode uses BusModeLan485MiniV41. The remaining descriptor arguments match those
                // of the V38 creator.
                SetCfgRW(() => C.Mode, new PgmBusSNMP(typeof(BusModeLan485MiniV41), Idx));
                SetCfgRW(() => C.Speed, new PgmBusSNMP(typeof(BusSpeed57k6), Idx));
                SetCfgRW(() => C.ManualSpeed, new PgmBusSNMP(typeof(int), 11, Idx));
                SetCfgRW(() => C.DataBits, new PgmBusSNMP(typeof(int), 3, Idx));
                SetCfgRW(() => C.Parity, new PgmBusSNMP(typeof(BusParity), Idx));
                SetCfgRW(() => C.StopBits, new PgmBusSNMP(typeof(BusStopBits), Idx));
                SetCfgRW(() => C.CheckTimeout, new PgmBusSNMP(typeof(int), 6, Idx));

                return;
            }

            // Unmatched configs fall back through the V38 creator and then the V35 creator, each
            // matching only its own exact type.
            base.SetConfigRW(c);
        }
    }
}
