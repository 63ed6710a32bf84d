using System;
using System.Linq.Expressions;


namespace IXNEREN.Simuland4.Devices
{
    /////////////////////////////////////////////////////////////////////////////
    /* Bus configuration data for busswitch FV69 type SNMP configuration */
    public class CfgCreatorBusSwitchFV69SNMP : CfgCreatorIndex
    {
        /// <summary>
        /// The index selects which bus's SNMP slots are bound and is copied into the item.
        /// </summary>
        public CfgCreatorBusSwitchFV69SNMP(int idx) : base(idx)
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
            // The base contributes nothing, because the default null index item is skipped.
            System.Collections.Generic.List<BaseConfig> CfgData = base.GetConfigs();

            BusSwitchFV69ConfigSNMP c = new BusSwitchFV69ConfigSNMP();
            // Index and Idx must agree so the written item and its bindings refer to the same bus.
            c.Index = Idx;
            CfgData.Add(c);

            return CfgData;
        }

        /// <summary>
        /// Special config information for BusSwitchFV69 special version of bus config
        /// </summary>
        /// <param name="c"></param>
        protected override void SetConfigRW(BaseConfig c) /* Special items need set into configuration items */
        {
            // This is an exact type match on BusSwitchFV69ConfigSNMP.
            if (c.GetType().Equals(typeof(BusSwitchFV69ConfigSNMP)))
            {
                BusSwitchFV69ConfigSNMP Config = (BusSwitchFV69ConfigSNMP)c;
                SetCfgRW(() => Config.Mode, new PgmBusSNMP(typeof(BusModeSwitchFV69), Idx));
                SetCfgRW(() => Config.Speed, new PgmBusSNMP(typeof(BusSpeed57k6), Idx));

                // Slot numbers 11, 3 and 6 follow the same SNMP layout as EV50 and FV64.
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
