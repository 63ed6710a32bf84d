/*
 * Appends a DnsIxnerenConfigRev01 to the base configs and binds its Dns1 to an SNMP IP-address
 * reader at a fixed OID. The exact type check sends any other type, subclasses included, to the
 * base mapping.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorDnsIxnerenGV05 : CfgCreator
    {

        public override List<BaseConfig> GetConfigs()
        {
            var configs = base.GetConfigs();
            configs.Add(new DnsIxnerenConfigRev01());
            return configs;
        }
        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(DnsIxnerenConfigRev01)))
            {
                var cc = (DnsIxnerenConfigRev01)c;
                SetCfgRW(() => cc.Dns1, new PgmSnmpIpAddr(".1.3.6.1.4.1.38616.1.3.4.0"));
            }
            else base.SetConfigRW(c);
        }
    }
}
