/*
 * Creates one BusMiniLan4B2V39Config per creator index and binds seven settings to PgmBusSNMP
 * descriptors carrying Idx. It reuses the V38 creator as its parent, but it keeps its own config
 * type and the BusModeLan4B2MiniV39 mode type. Configs it does not match fall through the V38 and
 * V35 creators to CfgCreatorIndex.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorBusMiniLan4B2V39 : CfgCreatorBusMiniLan485V38
    {
        public CfgCreatorBusMiniLan4B2V39(int idx) : base(idx)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            // Going through the helper keeps the V38 override out of this call, so that override
            // does not add a BusMiniLan485V38Config here.
            List<BaseConfig> L = GetConfigs_base_CfgCreatorIndex();

            BusMiniLan4B2V39Config C = new BusMiniLan4B2V39Config();
            C.Index = Idx;
            L.Add(C);

            return L;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(BusMiniLan4B2V39Config)))
            {
                BusMiniLan4B2V39Config C = (BusMiniLan4B2V39Config)c;

                // Mode is the only binding whose type differs from those in the V38 creator.
                SetCfgRW(() => C.Mode, new PgmBusSNMP(typeof(BusModeLan4B2MiniV39), Idx));
                SetCfgRW(() => C.Speed, new PgmBusSNMP(typeof(BusSpeed57k6), Idx));
                SetCfgRW(() => C.ManualSpeed, new PgmBusSNMP(typeof(int), 11, Idx));
                SetCfgRW(() => C.DataBits, new PgmBusSNMP(typeof(int), 3, Idx));
                SetCfgRW(() => C.Parity, new PgmBusSNMP(typeof(BusParity), Idx));
                SetCfgRW(() => C.StopBits, new PgmBusSNMP(typeof(BusStopBits), Idx));
                SetCfgRW(() => C.CheckTimeout, new PgmBusSNMP(typeof(int), 6, Idx));

                return;
            }

            // The fallback chain is V38, then V35, then CfgCreatorIndex, with an exact type test
            // at each step.
            base.SetConfigRW(c);
        }
    }
}
