/*
 * Adds an interface alias config to the standard port config list. IfAlias is bound to the SNMP
 * ifXTable row PortIndex+1 with argument 18, so zero-based port 0 maps to row 1.
 */
using System;
using System.Collections.Generic;
using IXNEREN.Share;
using Serilog;

namespace IXNEREN.Simuland4.Devices
{
    internal class CfgCreatorPortAlias : CfgCreatorPort
    {
        public CfgCreatorPortAlias(int idx, int[] remap) : base(idx, remap) { }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> list = base.GetConfigs();
            // Index and name are set here because this object is appended after the base returns
            // its list, so the base's IPortConfig stamping loop never sees it.
            PortAliasBaseConfig alias = new PortAliasBaseConfig() { PortIndex = this.PortIndex, PortName = this.PortName };
            list.Add(alias);
            return list;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            if (c.GetType().Equals(typeof(PortAliasBaseConfig)))
            {
                PortAliasBaseConfig cc = ((PortAliasBaseConfig)c);
                SetCfgRW(() => cc.IfAlias, new PgmIfXTableSNMP(PortIndex + 1, 18));
            }
            else base.SetConfigRW(c);
        }
    }
}
