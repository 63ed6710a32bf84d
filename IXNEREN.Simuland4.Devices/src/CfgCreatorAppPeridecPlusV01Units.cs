/*
 * Adds one Peridect Plus unit entry, with Idx as its Index and the constructor name as its Name.
 * It then binds the entry's connection settings through SetCfgRW. Each binding targets
 * PgmAppPeridectPlus with the same Idx and one of the numbers 5 to 9.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAppPeridecPlusV01Units : CfgCreatorIndex
    {
        /// <summary>
        /// Copied onto the entry's Name in GetConfigs and read nowhere else in this class.
        /// </summary>
        string myName;

        public CfgCreatorAppPeridecPlusV01Units(int index, string name) : base(index)
        {
            myName = name;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            AppPeridectPlusUnitV01Config c = new AppPeridectPlusUnitV01Config();
            c.Index = Idx;
            c.Name = myName;
            configs.Add(c);
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // Only the exact AppPeridectPlusUnitV01Config type is handled here, and every other
            // type goes to the base.
            if (c.GetType().Equals(typeof(AppPeridectPlusUnitV01Config)))
            {
                AppPeridectPlusUnitV01Config cc = (AppPeridectPlusUnitV01Config)c;
                SetCfgRW.Invoke(() => cc.Enable, new PgmAppPeridectPlus(Idx, 5));
                SetCfgRW.Invoke(() => cc.IpAddress, new PgmAppPeridectPlus(Idx, 6));
                SetCfgRW.Invoke(() => cc.Username, new PgmAppPeridectPlus(Idx, 7));
                SetCfgRW.Invoke(() => cc.Password, new PgmAppPeridectPlus(Idx, 8));
                SetCfgRW.Invoke(() => cc.RtuKey, new PgmAppPeridectPlus(Idx, 9));
            }

            else
                base.SetConfigRW(c);
        }
    }
}
