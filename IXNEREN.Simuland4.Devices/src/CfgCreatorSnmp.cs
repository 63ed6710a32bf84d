/*
 * Adds one SnmpSwitchConfig to the base list and binds its Version property to a PgmSnmp command
 * with argument 1. Every other config type goes to the base creator.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorSnmp : CfgCreator
    {
        public CfgCreatorSnmp() 
        {
        }

        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> l = base.GetConfigs();

            l.Add(new SnmpSwitchConfig());

            return l;
        }

        protected override void SetConfigRW(BaseConfig c)
        {
            // The type check is exact, so subclasses are not matched here.
            if (c.GetType().Equals(typeof(SnmpSwitchConfig)))
            {
                SnmpSwitchConfig c2 = (SnmpSwitchConfig)c;
                SetCfgRW(() => c2.Version, new PgmSnmp(1));
            }
            else
            {
                base.SetConfigRW(c);
            }
        }
    }
}
