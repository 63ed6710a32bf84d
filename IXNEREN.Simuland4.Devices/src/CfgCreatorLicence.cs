/*
 * Supplies a licence status config and a licence config and binds their properties to PgmLicence
 * accessors; any other config type goes to the base creator.
 */
using DeviceGenerator;
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorLicence : CfgCreator
    {
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> configs = base.GetConfigs();
            configs.Add(new LicenceV03Status());
            configs.Add(new LicenceV03Config());
            return configs;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(LicenceV03Status)))
            {
                LicenceV03Status config = (LicenceV03Status)c;
                // Status, ExpireStartup and ExpireRuntime use arguments 1 to 3 in both configs, so
                // the same three bindings appear in each branch.
                SetCfgRW(() => config.Status, new PgmLicence(1));
                SetCfgRW(() => config.ExpireStartup, new PgmLicence(2));
                SetCfgRW(() => config.ExpireRuntime, new PgmLicence(3));
            }
            else if (c.GetType().Equals(typeof(LicenceV03Config)))
            {
                LicenceV03Config config = (LicenceV03Config)c;
                SetCfgRW(() => config.Status, new PgmLicence(1));
                SetCfgRW(() => config.ExpireStartup, new PgmLicence(2));
                SetCfgRW(() => config.ExpireRuntime, new PgmLicence(3));
                // LicenceKey and WriteKey are both bound to PgmLicence(4), the same argument for
                // two properties.
                SetCfgRW(() => config.LicenceKey, new PgmLicence(4));
                SetCfgRW(() => config.WriteKey, new PgmLicence(4));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
