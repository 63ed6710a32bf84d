/*
 * Creates one BusMiniLan4B2V41Config per creator index and binds seven settings to PgmBusSNMP
 * descriptors carrying Idx. It derives from the 4B2V39 creator and overrides both of its methods.
 * A config of a type it does not match is passed up through the 4B2V39, V38 and V35 creators.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorBusMiniLan4B2V41 : CfgCreatorBusMiniLan4B2V39
    {
        public CfgCreatorBusMiniLan4B2V41(int idx) : base(idx)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            // The helper is used because base.GetConfigs() would run the 4B2V39 override and
            // append a BusMiniLan4B2V39Config as well.
            List<BaseConfig> L = GetConfigs_base_CfgCreatorIndex();

            BusMiniLan4B2V41Config C = new BusMiniLan4B2V41Config();
            C.Index = Idx;
            L.Add(C);

            return L;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(BusMiniLan4B2V41Config)))
            {
                BusMiniLan4B2V41Config C = (BusMiniLan4B2V41Config)c;

                // Mode is typed BusModeLan4B2MiniV41. The other six bindings copy the 4B2V39
                // arguments.
                SetCfgRW(() => C.Mode, new PgmBusSNMP(typeof(BusModeLan4B2MiniV41), Idx));
                SetCfgRW(() => C.Speed, new PgmBusSNMP(typeof(BusSpeed57k6), Idx));
                SetCfgRW(() => C.ManualSpeed, new PgmBusSNMP(typeof(int), 11, Idx));
                SetCfgRW(() => C.DataBits, new PgmBusSNMP(typeof(int), 3, Idx));
                SetCfgRW(() => C.Parity, new PgmBusSNMP(typeof(BusParity), Idx));
                SetCfgRW(() => C.StopBits, new PgmBusSNMP(typeof(BusStopBits), Idx));
                SetCfgRW(() => C.CheckTimeout, new PgmBusSNMP(typeof(int), 6, Idx));

                return;
            }

            // Each class in the parent chain tests only its own exact config type before deferring
            // further.
            base.SetConfigRW(c);
        }
    }
}
