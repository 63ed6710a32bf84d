/*
 * Adds UnitsCount Sick unit entries, each with a 0-based Index. Each entry's Enable and Ip are
 * bound to PgmAppSick at that Index with numbers 5 and 6.
 */
using IXNEREN.Translates;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAppSickV01 : CfgCreator
    {
        /// <summary>
        /// Fixed at construction. A count of zero or less adds no unit entries.
        /// </summary>
        private int UnitsCount = 0;

        public CfgCreatorAppSickV01(int unitsCount)
        {
            UnitsCount = unitsCount;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();

            for (int i = 0; i < UnitsCount; ++i)
            {
                AppSickUnitTableBaseConfig conf1 = new AppSickUnitTableBaseConfig();
                conf1.Index = i;
                configs.Add(conf1);
            }
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(AppSickUnitTableBaseConfig)))
            {
                AppSickUnitTableBaseConfig cc = (AppSickUnitTableBaseConfig)c;
                // The entry's own Index picks the unit, so entry i is bound to unit i.
                SetCfgRW.Invoke(() => cc.Enable, new PgmAppSick(cc.Index, 5));
                SetCfgRW.Invoke(() => cc.Ip, new PgmAppSick(cc.Index, 6));
            }
            else
                base.SetConfigRW(c);
        }
    }
}
