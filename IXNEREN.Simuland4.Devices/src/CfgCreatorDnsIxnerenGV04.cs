/*
 * Appends a DnsIxnerenConfig to the base creator's configs. When SetConfigRW gets a config of
 * exactly that type, it binds Dns1 to an SNMP IP-address reader at a fixed OID; all other configs
 * go to the base mapping.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorDnsIxnerenGV04 : CfgCreator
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
                SetCfgRW(() => cc.Dns1, new PgmSnmpIpAddr(".1.3.6.1.4.1.38616.1.3.4.0"));
            }
            else base.SetConfigRW(c);
        }
    }
}
