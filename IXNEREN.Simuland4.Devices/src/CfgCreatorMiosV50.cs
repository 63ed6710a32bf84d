/*
 * Adds at most one general MIOS configuration object, chosen from three flags fixed at
 * construction, and binds its bus-enable and syslog properties. With both buses, only the syslog
 * variant exists. A single bus 1 has a variant with syslog and one without, while a single bus 2
 * or no bus adds an object only when syslog is on. SetConfigRW binds the four bus-specific types
 * and passes any other type to the parent.
 */
using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    //
    // Version of CfgCreator for MIOS configuration
    //
    public class CfgCreatorMiosV50 : CfgCreator
    {
        //
        // Constructor
        //
        private bool bus1;
        private bool bus2;
        private bool syslog;
        /// <summary>
        /// The flags are stored once and read on every GetConfigs call to pick the variant.
        /// </summary>
        public CfgCreatorMiosV50(bool Bus1Used, bool Bus2Used, bool SyslogUsed)
        {
            this.bus1 = Bus1Used;
            this.bus2 = Bus2Used;
            this.syslog = SyslogUsed;
        }

        //
        // Get a list of all configuration objects
        //
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> LRet = base.GetConfigs();

            // Slot stays null for combinations without a variant, so nothing is added then.
            MiosGeneralBaseConfig slot=null;
            // For example, Bus1Used true, Bus2Used false and SyslogUsed false skip this branch,
            // enter the bus1 branch and reach MiosGeneralV50NoSyslogConfigBus1.
            if (bus1 && bus2)
            { 
                if (syslog)
                { 
                    slot = new MiosGeneralV50ConfigBus12();
                }
            }
            else if (bus1)
            { 
                if (syslog)
                {                 
                    slot = new MiosGeneralV50ConfigBus1();
                }
                else
                {                 
                    slot = new MiosGeneralV50NoSyslogConfigBus1();
                }
            }
            else if (bus2)
            {
                if (syslog)
                {
                    slot = new MiosGeneralV50ConfigBus2();
                }
            }
            else
            {
                if (syslog)
                {
                    slot = new MiosGeneralV50Config();
                }
            }

            //
            // Add MIOS general configuration
            //
            if (slot != null)
            {
                LRet.Add(slot);
            }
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
            if (c.GetType().Equals(typeof(MiosGeneralV50ConfigBus12)))
            {
                //
                // Retrieve MIOS configuration
                //  Establish actions for each MIOS configuration element
                //
                MiosGeneralV50ConfigBus12 cConfig = (MiosGeneralV50ConfigBus12)c;
                // Both bus enables use first argument 1 and differ in the second: 0 for BUS1, 1
                // for BUS2. Syslog uses the single-argument form with 3.
                SetCfgRW(() => cConfig.EnabledBUS1, new PgmMios(1, 0));
                SetCfgRW(() => cConfig.EnabledBUS2, new PgmMios(1, 1));
                SetCfgRW(() => cConfig.SyslogEnabled, new PgmMios(3));
            }
            else if (c.GetType().Equals(typeof(MiosGeneralV50ConfigBus1)))
            {
                MiosGeneralV50ConfigBus1 cConfig = (MiosGeneralV50ConfigBus1)c;
                SetCfgRW(() => cConfig.EnabledBUS1, new PgmMios(1,0));
                SetCfgRW(() => cConfig.SyslogEnabled, new PgmMios(3));
            }
            else if (c.GetType().Equals(typeof(MiosGeneralV50NoSyslogConfigBus1)))
            {
                MiosGeneralV50NoSyslogConfigBus1 cConfig = (MiosGeneralV50NoSyslogConfigBus1)c;
                SetCfgRW(() => cConfig.EnabledBUS1, new PgmMios(1, 0));
            }
            else if (c.GetType().Equals(typeof(MiosGeneralV50ConfigBus2)))
            {
                MiosGeneralV50ConfigBus2 cConfig = (MiosGeneralV50ConfigBus2)c;
                // BUS2 alone uses the same accessor arguments as BUS2 in the two-bus variant.
                SetCfgRW(() => cConfig.EnabledBUS2, new PgmMios(1,1));
                SetCfgRW(() => cConfig.SyslogEnabled, new PgmMios(3));
            }
            else
            {
                //
                // Fall back to parent
                //
                base.SetConfigRW(c);
            }
        }
    }
}
