/*
 * Adds one R62 bus table entry. When that entry is processed, SetConfigRW fills its Index and Name
 * from MyIdx and MyName and binds Enabled and MaxSpeed to PgmAppR62 at MyIdx.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAppR62Buses : CfgCreator
    {
        public int MyIdx = 0;
        public string MyName = "";

        public CfgCreatorAppR62Buses(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            configs.Add(new AppR62BusesTableConfig());
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(AppR62BusesTableConfig)))
            {
                AppR62BusesTableConfig cc = (AppR62BusesTableConfig)c;
                // These are set here rather than in GetConfigs. The entry is created with default
                // values and gets its index and name only when this method runs.
                cc.Index = MyIdx;
                cc.Name = MyName;
                SetCfgRW.Invoke(() => cc.Enabled, new PgmAppR62(MyIdx, 1));
                SetCfgRW.Invoke(() => cc.MaxSpeed, new PgmAppR62(MyIdx, 2));
            }

            // Runs for every entry, the R62 bus entry included.
            base.SetConfigRW(c);
        }
    }
}
