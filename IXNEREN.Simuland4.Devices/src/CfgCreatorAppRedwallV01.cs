/*
 * Adds a single Redwall general entry and binds its Enable and UdpPort properties to PgmAppRedwall
 * at index 0.
 */
using IXNEREN.Translates;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorAppRedwallV01 : CfgCreator
    {
        public CfgCreatorAppRedwallV01() { }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();

            AppRedwallGeneralV01Config conf1 = new AppRedwallGeneralV01Config();
            configs.Add(conf1);

            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(AppRedwallGeneralV01Config)))
            {
                AppRedwallGeneralV01Config cc = (AppRedwallGeneralV01Config)c;
                // Only one general entry exists, so the index is fixed at 0, and numbers 1 and 4
                // pick the two targets.
                SetCfgRW.Invoke(() => cc.Enable, new PgmAppRedwall(0, 1));
                SetCfgRW.Invoke(() => cc.UdpPort, new PgmAppRedwall(0, 4));
            }
            else
                base.SetConfigRW(c);
        }
    }
}
