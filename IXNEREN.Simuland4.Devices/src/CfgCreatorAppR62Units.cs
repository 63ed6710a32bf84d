/*
 * Adds one R62 unit table entry. When processed, the entry takes MyIdx and MyName, and Enabled,
 * Address and Description are bound to PgmAppR62 numbers 16 to 18 at MyIdx.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAppR62Units : CfgCreator
    {
        public int MyIdx = 0;
        public string MyName = "";

        public CfgCreatorAppR62Units(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            configs.Add(new AppR62UnitsTableConfig());
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(AppR62UnitsTableConfig)))
            {
                AppR62UnitsTableConfig cc = (AppR62UnitsTableConfig)c;
                cc.Index = MyIdx;
                cc.Name = MyName;
                // Unit numbers start at 16, separate from the 1 and 2 that the bus creator uses
                // with the same PgmAppR62 type.
                SetCfgRW.Invoke(() => cc.Enabled, new PgmAppR62(MyIdx, 16));
                SetCfgRW.Invoke(() => cc.Address, new PgmAppR62(MyIdx, 17));
                SetCfgRW.Invoke(() => cc.Description, new PgmAppR62(MyIdx, 18));
            }

            // Base handling also runs after the unit branch.
            base.SetConfigRW(c);
        }
    }
}
