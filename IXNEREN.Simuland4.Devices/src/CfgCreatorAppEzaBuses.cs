/*
 * Adds one bus table config. When binding, it stamps that config with the index and name given to
 * the constructor, then binds its Enabled property to a PgmAppEza built from that index.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAppEzaBuses : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorAppEzaBuses(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            var ret = base.GetConfigs();
            ret.Add(new AppEzaBusesTableConfig());
            return ret;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // This branch has no return, so a matched config is also passed on to base.SetConfigRW
            // after its own binding.
            if (c.GetType().Equals(typeof(AppEzaBusesTableConfig)))
            {
                var cc = (AppEzaBusesTableConfig)c;
                cc.Index = MyIdx;
                cc.Name = MyName;
                SetCfgRW(() => cc.Enabled, new PgmAppEza(MyIdx, 1));
            }

            base.SetConfigRW(c);
        }
    }
}
