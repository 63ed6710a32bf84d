/*
 * Adds one V02 Peridect bus entry, with Idx as its Index and the constructor name as its Name. It
 * binds three settings to PgmAppPeridect targets at that Idx.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAppPeridectV02Buses : CfgCreatorIndex
    {
        string myName;

        public CfgCreatorAppPeridectV02Buses(int index, string name) : base(index)
        {
            myName = name;
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            AppPeridectBusV02Config c = new AppPeridectBusV02Config();
            c.Index = Idx;
            c.Name = myName;
            configs.Add(c);
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(AppPeridectBusV02Config)))
            {
                AppPeridectBusV02Config cc = (AppPeridectBusV02Config)c;
                // Numbers 1 and 2 match the V01 bus creator, and ConnectionTimeout adds number 6.
                SetCfgRW.Invoke(() => cc.EnableAutoQuery, new PgmAppPeridect(Idx, 1));
                SetCfgRW.Invoke(() => cc.AutoQueryPVJList, new PgmAppPeridect(Idx, 2));
                SetCfgRW.Invoke(() => cc.ConnectionTimeout, new PgmAppPeridect(Idx, 6));
            }
            else
                base.SetConfigRW(c);
        }
    }
}
