/*
 * Creates one BusMiniLan485V38Config per creator index and binds seven settings to PgmBusSNMP
 * descriptors carrying Idx, including ManualSpeed. It derives from the V35 creator but overrides
 * both methods. Config types it does not match fall back through the V35 SetConfigRW and then
 * through CfgCreatorIndex.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorBusMiniLan485V38 : CfgCreatorBusMiniLan485V35
    {
        public CfgCreatorBusMiniLan485V38(int idx) : base(idx)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            // Calling base.GetConfigs() here would run the V35 override, which appends a
            // BusMiniLan485V35Config. Using the helper keeps that override out of this call.
            List<BaseConfig> L = GetConfigs_base_CfgCreatorIndex();

            BusMiniLan485V38Config C = new BusMiniLan485V38Config();
            C.Index = Idx;
            L.Add(C);

            return L;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(BusMiniLan485V38Config)))
            {
                BusMiniLan485V38Config C = (BusMiniLan485V38Config)c;

                SetCfgRW(() => C.Mode, new PgmBusSNMP(typeof(BusModeLan485MiniV35), Idx));
                SetCfgRW(() => C.Speed, new PgmBusSNMP(typeof(BusSpeed57k6), Idx));
                // ManualSpeed is an int binding with the extra integer 11, placed between Speed
                // and DataBits.
                SetCfgRW(() => C.ManualSpeed, new PgmBusSNMP(typeof(int), 11, Idx));
                SetCfgRW(() => C.DataBits, new PgmBusSNMP(typeof(int), 3, Idx));
                SetCfgRW(() => C.Parity, new PgmBusSNMP(typeof(BusParity), Idx));
                SetCfgRW(() => C.StopBits, new PgmBusSNMP(typeof(BusStopBits), Idx));
                SetCfgRW(() => C.CheckTimeout, new PgmBusSNMP(typeof(int), 6, Idx));

                return;
            }

            // The V35 creator's SetConfigRW checks for its own exact type before deferring to
            // CfgCreatorIndex.
            base.SetConfigRW(c);
        }
    }
}
