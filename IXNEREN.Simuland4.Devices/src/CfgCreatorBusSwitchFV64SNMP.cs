using System;
using System.Linq.Expressions;


namespace IXNEREN.Simuland4.Devices
{
    /////////////////////////////////////////////////////////////////////////////
    /* Bus configuration data for bus switch FV64 type SNMP configuration */
    public class CfgCreatorBusSwitchFV64SNMP : CfgCreatorIndex
    {
        /// <summary>
        /// The index selects both the SNMP slots and the Index written into the config item.
        /// </summary>
        public CfgCreatorBusSwitchFV64SNMP(int idx) : base(idx)
        {
            /* Base does all the work for SNMP when index is passed in */
        }

        /* Create a list of BaseConfig items that can be processed to create CFG file contents */
        /// <summary>
        /// Build and return the list of configuration items
        /// </summary>
        /// <returns></returns>
        public override System.Collections.Generic.List<BaseConfig> GetConfigs()
        {
            // The base returns no items, because NewIndexConfig is not overridden and its null
            // result is dropped.
            System.Collections.Generic.List<BaseConfig> CfgData = base.GetConfigs();

            BusSwitchFV64ConfigSNMP c = new BusSwitchFV64ConfigSNMP();
            // The index must be set here, because the base never touches this item.
            c.Index = Idx;
            CfgData.Add(c);

            return CfgData;
        }

        /// <summary>
        /// Special config information for BusSwitchFV64 special version of bus config
        /// </summary>
        /// <param name="c"></param>
        protected override void SetConfigRW(BaseConfig c) /* Special items need set into configuration items */
        {
            // This is an exact type match. Other item types get only the empty default processing.
            if (c.GetType().Equals(typeof(BusSwitchFV64ConfigSNMP)))
            {
                BusSwitchFV64ConfigSNMP Config = (BusSwitchFV64ConfigSNMP)c;
                SetCfgRW(() => Config.Mode, new PgmBusSNMP(typeof(BusModeSwitchFV64), Idx));
                // Speed uses the same BusSpeed57k6 enum as the other switch variants.
                SetCfgRW(() => Config.Speed, new PgmBusSNMP(typeof(BusSpeed57k6), Idx));

                // Slot numbers 11, 3 and 6 match the EV50 SNMP layout.
                SetCfgRW(() => Config.ManualSpeed, new PgmBusSNMP(typeof(int), 11, Idx));
                SetCfgRW(() => Config.DataBits, new PgmBusSNMP(typeof(int), 3, Idx));
                SetCfgRW(() => Config.Parity, new PgmBusSNMP(typeof(BusParity), Idx));
                SetCfgRW(() => Config.StopBits, new PgmBusSNMP(typeof(BusStopBits), Idx));

                SetCfgRW(() => Config.CheckTimeout, new PgmBusSNMP(typeof(int), 6, Idx));
            }
            else
            {
                base.SetConfigRW(c); /* Default processing */
            }
        }
    }
}
