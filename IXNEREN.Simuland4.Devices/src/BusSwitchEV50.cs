using System;
using System.Linq.Expressions;


namespace IXNEREN.Simuland4.Devices
{
    /////////////////////////////////////////////////////////////////////////////
    /* Bus configuration data for busswitch EV50 type */
    public class CfgCreatorBusSwitchEV50 : CfgCreator
    {
        /* Create a list of BaseConfig items that can be processed to create CFG file contents */
        /// <summary>
        /// Build and return the list of configuration items
        /// </summary>
        /// <returns></returns>
        public override System.Collections.Generic.List<BaseConfig> GetConfigs()
        {
            // The base list comes back empty, so this creator's list holds exactly one item.
            System.Collections.Generic.List<BaseConfig> CfgData = base.GetConfigs();

            // The item is created without an index; the global slots below do not depend on one.
            CfgData.Add(new BusSwitchEV50Config());

            return CfgData;
        }

        /// <summary>
        /// Special config information for SwitchCtrl special version of bus config
        /// </summary>
        /// <param name="c"></param>
        protected override void SetConfigRW(BaseConfig c) /* Special items need set into configuration items */
        {
            // This is an exact type match, so a subclass of BusSwitchEV50Config falls through to
            // the default processing instead of getting these slots.
            if (c.GetType().Equals(typeof(BusSwitchEV50Config)))
            {
                BusSwitchEV50Config Config = (BusSwitchEV50Config)c;
                // Mode and speed are bound by enum type to global slots, so each value must be a
                // member of the named enum.
                SetCfgRW(() => Config.Mode, new PgmGlobal20(typeof(BusModeSwitchEV50)));
                SetCfgRW(() => Config.Speed, new PgmGlobal20(typeof(BusSpeed57k6)));

                // Data bits use global slot 5 as a plain int. The RSE creators bind the same slot.
                SetCfgRW(() => Config.DataBits, new PgmGlobal(5, typeof(int)));

                // The check timeout is bound to bus feature slot 1, sub item 0, not to a global
                // slot.
                SetCfgRW(() => Config.CheckTimeout, new PgmBusFeatures(1, 0));
            }
            else
            {
                // The base handler is empty, so items of any other type get no bindings.
                base.SetConfigRW(c); /* Default processing */
            }
        }
    }

    /////////////////////////////////////////////////////////////////////////////
    /* Bus configuration data for busswitch EV50 type type SNMP configuration */
    public class CfgCreatorBusSwitchEV50SNMP : CfgCreatorIndex
    {
        /// <summary>
        /// The index picks which bus's SNMP slots are bound below, and it is also copied into the
        /// config item.
        /// </summary>
        public CfgCreatorBusSwitchEV50SNMP(int idx) : base(idx)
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
            // CfgCreatorIndex adds nothing here, because its default NewIndexConfig returns null
            // and the null item is skipped.
            System.Collections.Generic.List<BaseConfig> CfgData = base.GetConfigs();

            // The index is set here by hand, because the base never sees this item.
            BusSwitchEV50ConfigSNMP c = new BusSwitchEV50ConfigSNMP();
            // Index goes into the written item and Idx selects the SNMP slots, so both always use
            // the same bus.
            c.Index = Idx;
            CfgData.Add(c);

            return CfgData;
        }

        /// <summary>
        /// Special config information for SwitchEV50SNMP special version of bus config
        /// </summary>
        /// <param name="c"></param>
        protected override void SetConfigRW(BaseConfig c) /* Special items need set into configuration items */
        {
            // This is an exact type match. The non-SNMP BusSwitchEV50Config does not match here.
            if (c.GetType().Equals(typeof(BusSwitchEV50ConfigSNMP)))
            {
                BusSwitchEV50ConfigSNMP Config = (BusSwitchEV50ConfigSNMP)c;
                SetCfgRW(() => Config.Mode, new PgmBusSNMP(typeof(BusModeSwitchEV50), Idx));
                SetCfgRW(() => Config.Speed, new PgmBusSNMP(typeof(BusSpeed57k6), Idx));

                // Integer items name their slot explicitly: 11 for manual speed, 3 for data bits
                // and 6 for the check timeout. Enum-typed items give only their type.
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

    /* Use bus index config to say we are using the "second" bus configuration, only name is different */
    public class CfgCreatorBusSwitchEV50_Sec : CfgCreatorIndex
    {
        /// <summary>
        /// The index is fixed at 1, so this creator always targets the second bus's SNMP slots.
        /// </summary>
        public CfgCreatorBusSwitchEV50_Sec() : base(1)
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
            System.Collections.Generic.List<BaseConfig> CfgData = base.GetConfigs();

            // This uses the plain EV50 item type with SNMP bindings, so the item type alone does
            // not tell which slot family was used.
            BusSwitchEV50Config c = new BusSwitchEV50Config();
            c.Index = Idx;
            CfgData.Add(c);

            return CfgData;
        }

        /// <summary>
        /// Special config information for SwitchCtrl special version of bus config
        /// </summary>
        /// <param name="c"></param>
        protected override void SetConfigRW(BaseConfig c) /* Special items need set into configuration items */
        {
            if (c.GetType().Equals(typeof(BusSwitchEV50Config)))
            {
                BusSwitchEV50Config Config = (BusSwitchEV50Config)c;
                // There are no manual speed, parity or stop bit bindings here, unlike the SNMP
                // variant, so those fields stay unbound.
                SetCfgRW(() => Config.Mode, new PgmBusSNMP(typeof(BusModeSwitchEV50), Idx));
                SetCfgRW(() => Config.Speed, new PgmBusSNMP(typeof(BusSpeed57k6), Idx));
                SetCfgRW(() => Config.DataBits, new PgmBusSNMP(typeof(int), 3, Idx));

                SetCfgRW(() => Config.CheckTimeout, new PgmBusSNMP(typeof(int), 6, Idx)); /* Check timeout is on device side so pass through. */
            }
            else
            {
                base.SetConfigRW(c); /* Default processing */
            }
        }
    }
}
