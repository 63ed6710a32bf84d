/*
 * Configures one RADIUS server entry, identified by Idx, through SNMP. GetConfigs appends a single
 * RadiusIxnerenGV04Config carrying the index. SetConfigRW binds its Host, ServerEnabled, ServerKey
 * and Timeout fields to OID column prefixes, each combined with that index. The accessor types
 * differ by value kind: string, bool, base32 string and int.
 */
using IXNEREN.Share;
using System;
using System.Collections.Generic;
using System.Linq;


namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Incremental version to CfgCreatorRadius - host and key param are from snmp registers
    /// </summary>
    public class CfgCreatorRadiusV04 : CfgCreatorIndex
    {
        public CfgCreatorRadiusV04(int idx) : base(idx) { }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> list = base.GetConfigs();
            RadiusIxnerenGV04Config radius = new RadiusIxnerenGV04Config();
            // SetConfigRW reads cc.Index when it builds the SNMP accessors, so the index has to be
            // set here before binding.
            radius.Index = Idx;
            list.Add(radius);

            return list;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(RadiusIxnerenGV04Config))) {
                RadiusIxnerenGV04Config cc = ((RadiusIxnerenGV04Config)c);
                // Each field uses a separate column prefix with the same row index. ServerKey goes
                // through the base32 string accessor, unlike Host.
                SetCfgRW(() => cc.Host, new PgmSnmpString(".1.3.6.1.4.1.38616.1.8.14.2.1.2", cc.Index));
                SetCfgRW(() => cc.ServerEnabled, new PgmSnmpBool(".1.3.6.1.4.1.38616.1.8.14.2.1.3", cc.Index));
                SetCfgRW(() => cc.ServerKey, new PgmSnmpBase32String(".1.3.6.1.4.1.38616.1.8.14.2.1.6", cc.Index));
                SetCfgRW(() => cc.Timeout, new PgmSnmpInt(".1.3.6.1.4.1.38616.1.8.14.2.1.5", cc.Index));
            }
            else {
                base.SetConfigRW(c);
            }
        }
    }
}
