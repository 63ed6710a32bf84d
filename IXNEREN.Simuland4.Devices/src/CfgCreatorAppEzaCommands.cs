/*
 * Appends an AppEzaCmdConfig to the base configs. When binding, that config is matched and
 * returned without any SetCfgRW call, so neither this class nor the base binds its properties.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAppEzaCommands : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            var ret = base.GetConfigs();
            ret.Add(new AppEzaCmdConfig());
            return ret;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(AppEzaCmdConfig)))
            {
                var cc = (AppEzaCmdConfig)c;
                return;
            }

            base.SetConfigRW(c);
        }
    }
}
