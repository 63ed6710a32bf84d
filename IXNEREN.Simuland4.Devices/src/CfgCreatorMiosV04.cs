using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    //
    // Version of CfgCreator for MIOS configuration
    //
    public class CfgCreatorMiosV04 : CfgCreator
    {
        //
        // Get a list of all configuration objects
        //
        public override List<BaseConfig> GetConfigs()
        {
            // The parent's objects are kept and the general MIOS object is appended after them.
            List<BaseConfig> LRet = base.GetConfigs();

            //
            // Add MIOS general configuration
            //
            LRet.Add(new MiosGeneralV04Config());
            return (LRet);
        }

        //
        // Read the current configuration into a C# programming-friendly object.
        //
        protected override void SetConfigRW(BaseConfig c)
        {
            //
            // What kind of object have we been given?
            //
            if (c.GetType().Equals(typeof(MiosGeneralV04Config)))
            {
                //
                // Retrieve MIOS configuration
                //  Establish actions for each MIOS configuration element
                //
                MiosGeneralV04Config cConfig = (MiosGeneralV04Config)c;
                // The PgmMios values 1, 2 and 3 select enabled, autostart and syslog.
                SetCfgRW(() => cConfig.Enabled, new PgmMios(1));
                SetCfgRW(() => cConfig.AutostartEnabled, new PgmMios(2));
                SetCfgRW(() => cConfig.SyslogEnabled, new PgmMios(3));
                // Returning here keeps this object away from the parent's handling.
                return;
            }

            //
            // Fall back to parent
            //
            base.SetConfigRW(c);
        }
    }
}
