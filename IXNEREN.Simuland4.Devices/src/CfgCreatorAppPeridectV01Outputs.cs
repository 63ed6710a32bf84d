/*
 * Adds a block of 16 Peridect output entries for one creator index. Each entry's two output lists
 * are bound to PgmAppPeridect numbers 4 and 5 at that entry's own Index.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAppPeridectV01Outputs : CfgCreatorIndex
    {
        string myName;

        public CfgCreatorAppPeridectV01Outputs(int index, string name) : base(index)
        {
            myName = name;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            for (int i = 0; i < 16; ++i)
            {
                AppPeridectOutputsV01Config c = new AppPeridectOutputsV01Config();
                // Indexes run flat across creators. Idx = 2 gives entries 32 to 47, so each
                // creator index owns its own run of 16.
                c.Index = Idx * 16 + i;
                // Names count from 0, ending in 0 to 15, unlike the 1-based names the Geutebruck
                // creator uses.
                c.Name = string.Format("{0} {1}", myName, i);
                configs.Add(c);
            }
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(AppPeridectOutputsV01Config)))
            {
                AppPeridectOutputsV01Config cc = (AppPeridectOutputsV01Config)c;
                // Binds with cc.Index, the flat per-output index, not the creator's Idx.
                SetCfgRW.Invoke(() => cc.PVJOutputs, new PgmAppPeridect(cc.Index, 4));
                SetCfgRW.Invoke(() => cc.PIOOutputs, new PgmAppPeridect(cc.Index, 5));
            }
            else
                base.SetConfigRW(c);
        }
    }
}
