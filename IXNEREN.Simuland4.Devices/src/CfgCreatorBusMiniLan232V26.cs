/*
 * Creates one BusMiniLan232V26Config per creator index. It binds the config's Mode, Speed and
 * DataBits to PgmBus232Mini descriptors built from the inherited Idx plus a fixed second argument
 * of 0, 1 or 2. Configs of any other type go to CfgCreatorIndex.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorBusMiniLan232V26 : CfgCreatorIndex
    {
        public CfgCreatorBusMiniLan232V26(int idx) : base(idx)
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> L = base.GetConfigs();

            BusMiniLan232V26Config C = new BusMiniLan232V26Config();
            // The config carries the same Idx that SetConfigRW passes to every descriptor, which
            // keeps the two paired.
            C.Index = Idx;
            L.Add(C);

            return L;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(BusMiniLan232V26Config)))
            {
                BusMiniLan232V26Config C = (BusMiniLan232V26Config)c;

                // The second arguments run 0, 1 and 2 in the order Mode, Speed, DataBits.
                SetCfgRW(() => C.Mode, new PgmBus232Mini(Idx, 0));
                SetCfgRW(() => C.Speed, new PgmBus232Mini(Idx,1));
                SetCfgRW(() => C.DataBits, new PgmBus232Mini(Idx,2));

                return;
            }

            base.SetConfigRW(c);
        }
    }
}
