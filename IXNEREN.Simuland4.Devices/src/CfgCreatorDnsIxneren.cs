/*
 * Appends a DnsIxnerenConfig to the configs from the base creator. SetConfigRW binds that config's
 * Dns1 to a PgmDns reader only when the runtime type matches exactly, and passes every other
 * config to the base mapping.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorDnsIxneren : CfgCreator
    {

        public override List<BaseConfig> GetConfigs()
        {
            var configs = base.GetConfigs();
            configs.Add(new DnsIxnerenConfig());
            return configs;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(DnsIxnerenConfig)))
            {
                var cc = (DnsIxnerenConfig)c;
                SetCfgRW(() => cc.Dns1, new PgmDns());
            }
            else base.SetConfigRW(c);
        }
    }
}
