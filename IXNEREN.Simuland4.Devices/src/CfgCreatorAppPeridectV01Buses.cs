/*
 * Adds one Peridect bus entry, with Idx as its Index and the constructor name as its Name. Its
 * auto-query settings are bound to PgmAppPeridect numbers 1 and 2 at that Idx.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAppPeridectV01Buses : CfgCreatorIndex
    {
        string myName;

        public CfgCreatorAppPeridectV01Buses(int index, string name): base(index)
        {
            myName = name;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            AppPeridectBusV01Config c = new AppPeridectBusV01Config();
            c.Index = Idx;
            c.Name = myName;
            configs.Add(c);
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(AppPeridectBusV01Config)))
            {
                AppPeridectBusV01Config cc = (AppPeridectBusV01Config)c;
                // The bindings use the creator's Idx rather than cc.Index. GetConfigs gives both
                // the same value.
                SetCfgRW.Invoke(() => cc.EnableAutoQuery, new PgmAppPeridect(Idx, 1));
                SetCfgRW.Invoke(() => cc.AutoQueryPVJList, new PgmAppPeridect(Idx, 2));
            }
            else
                base.SetConfigRW(c);
        }
    }
}
