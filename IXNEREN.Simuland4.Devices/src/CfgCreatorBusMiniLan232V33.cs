/*
 * Creates one BusMiniLan232V33Config per creator index. It binds Mode, Speed, DataBits, Parity,
 * StopBits and CheckTimeout to PgmBusSNMP descriptors that carry Idx. The new config is appended
 * after the list CfgCreatorIndex returns. Config types other than exactly BusMiniLan232V33Config
 * are passed to the base SetConfigRW.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorBusMiniLan232V33 : CfgCreatorIndex
    {
        public CfgCreatorBusMiniLan232V33(int idx) : base(idx)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> L = base.GetConfigs();

            BusMiniLan232V33Config C = new BusMiniLan232V33Config();
            C.Index = Idx;
            L.Add(C);

            return L;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(BusMiniLan232V33Config)))
            {
                BusMiniLan232V33Config C = (BusMiniLan232V33Config)c;

                // Mode is typed with BusModeLan232MiniV26, the same mode type the V32 creator
                // uses.
                SetCfgRW(() => C.Mode, new PgmBusSNMP(typeof(BusModeLan232MiniV26), Idx));
                SetCfgRW(() => C.Speed, new PgmBusSNMP(typeof(BusSpeed57k6), Idx));
                SetCfgRW(() => C.DataBits, new PgmBusSNMP(typeof(int), 3, Idx));
                SetCfgRW(() => C.Parity, new PgmBusSNMP(typeof(BusParity), Idx));
                SetCfgRW(() => C.StopBits, new PgmBusSNMP(typeof(BusStopBits), Idx));
                // Like DataBits, CheckTimeout is an int binding and takes the integer overload,
                // here with 6.
                SetCfgRW(() => C.CheckTimeout, new PgmBusSNMP(typeof(int), 6, Idx));

                return;
            }

            base.SetConfigRW(c);
        }
    }
}
