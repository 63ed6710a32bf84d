/*
 * Adds one Pelco bus table entry. When that entry is processed, it receives its Index and Name
 * from the constructor values, and its Enabled property is bound to PgmAppPelco at MyIdx.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAppPelcoBuses : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorAppPelcoBuses(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            configs.Add(new AppPelcoBusesTableConfig());
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(AppPelcoBusesTableConfig)))
            {
                AppPelcoBusesTableConfig cc = (AppPelcoBusesTableConfig)c;
                // Index and Name are set here, not in GetConfigs, so the entry carries them only
                // after SetConfigRW has run on it.
                cc.Index = MyIdx;
                cc.Name = MyName;
                SetCfgRW.Invoke(() => cc.Enabled, new PgmAppPelco(MyIdx, 1));
            }

            // Base handling runs for every entry, including the Pelco table entry handled above.
            base.SetConfigRW(c);
        }
    }
}
