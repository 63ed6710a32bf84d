/*
 * Creates one BusMiniLan485V32Config per creator index and binds six serial settings to PgmBusSNMP
 * descriptors carrying Idx. GetConfigs appends the config to the list from CfgCreatorIndex.
 * SetConfigRW acts only when the runtime type is exactly BusMiniLan485V32Config and otherwise
 * passes the config to the base.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorBusMiniLan485V32 : CfgCreatorIndex
    {
        public CfgCreatorBusMiniLan485V32(int idx) : base(idx)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> L = base.GetConfigs();

            BusMiniLan485V32Config C = new BusMiniLan485V32Config();
            // Index is set from Idx, the same value every binding below receives.
            C.Index = Idx;
            L.Add(C);

            return L;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(BusMiniLan485V32Config)))
            {
                BusMiniLan485V32Config C = (BusMiniLan485V32Config)c;

                SetCfgRW(() => C.Mode, new PgmBusSNMP(typeof(BusModeLan485MiniV29), Idx));
                SetCfgRW(() => C.Speed, new PgmBusSNMP(typeof(BusSpeed57k6), Idx));
                // The int-typed properties, DataBits and CheckTimeout, pass an extra integer (3
                // and 6). The enum-typed ones pass only the type and Idx.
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
