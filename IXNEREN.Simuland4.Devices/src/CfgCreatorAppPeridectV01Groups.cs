/*
 * Adds one Peridect group entry and binds its GroupPDSList to PgmAppPeridect number 3 at Idx.
 */
using IXNEREN.Translates;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAppPeridectV01Groups : CfgCreatorIndex
    {
        string myName;

        public CfgCreatorAppPeridectV01Groups(int index, string name, int number) : base(index)
        {
            // The display name is the translated config string for name, followed by a space and
            // number. For number = 2 it ends in " 2".
            myName = string.Format("{0} {1}", Translate.GetConfigString(name), number);
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            AppPeridectGroupV01Config c = new AppPeridectGroupV01Config();
            c.Index = Idx;
            c.Name = myName;
            configs.Add(c);
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(AppPeridectGroupV01Config)))
            {
                AppPeridectGroupV01Config cc = (AppPeridectGroupV01Config)c;
                SetCfgRW.Invoke(() => cc.GroupPDSList, new PgmAppPeridect(Idx, 3));
            }
            else
                base.SetConfigRW(c);
        }
    }
}
