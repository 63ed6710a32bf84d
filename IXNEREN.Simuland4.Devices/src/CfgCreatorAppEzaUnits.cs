/*
 * Adds one unit table config. During binding, it writes the constructor's index and name into that
 * config, then binds Enabled, Address and Description to PgmAppEza objects that share the index
 * and differ in their second number.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAppEzaUnits : CfgCreator
    {
        public int MyIdx;
        public string MyName;

        public CfgCreatorAppEzaUnits(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        public override List<BaseConfig> GetConfigs()
        {
            var ret = base.GetConfigs();
            ret.Add(new AppEzaUnitsTableConfig());
            return ret;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // There is no return after the bindings, so the matched config also goes on to
            // base.SetConfigRW. The index and name are set here rather than in GetConfigs, so they
            // appear on the config only once binding has run.
            if (c.GetType().Equals(typeof(AppEzaUnitsTableConfig)))
            {
                var cc = (AppEzaUnitsTableConfig)c;
                cc.Index = MyIdx;
                cc.Name = MyName;
                SetCfgRW(() => cc.Enabled, new PgmAppEza(MyIdx, 2));
                SetCfgRW(() => cc.Address, new PgmAppEza(MyIdx, 3));
                SetCfgRW(() => cc.Description, new PgmAppEza(MyIdx, 4));
            }

            base.SetConfigRW(c);
        }
    }
}
