using System;
using System.Linq.Expressions;


namespace IXNEREN.Simuland4.Devices
{
    /////////////////////////////////////////////////////////////////////////////
    /* Bus configuration data for busswitch RSE V2.0 V2.1 type */
    public class CfgCreatorBusRseV20 : CfgCreator
    {
        /* Create a list of BaseConfig items that can be processed to create CFG file contents */
        /// <summary>
        /// Build and return the list of configuration items
        /// </summary>
        /// <returns></returns>
        public override System.Collections.Generic.List<BaseConfig> GetConfigs()
        {
            // The base list is empty, so this creator yields one item with no index.
            System.Collections.Generic.List<BaseConfig> CfgData = base.GetConfigs();

            // Every RSE creator binds global slots, which exist once per device, so these items
            // carry no bus index.
            CfgData.Add(new BusSwitchRseV20Config());

            return CfgData;
        }

        /// <summary>
        /// Special config information for Bus switch version of bus config
        /// </summary>
        /// <param name="c"></param>
        protected override void SetConfigRW(BaseConfig c) /* Special items need set into configuration items */
        {
            // This is an exact type match. Subclasses fall to the empty default handler.
            if (c.GetType().Equals(typeof(BusSwitchRseV20Config)))
            {
                BusSwitchRseV20Config Config = (BusSwitchRseV20Config)c;

                // Each mode binding uses its own version's enum. The value must be a member of
                // that enum or the binding gets an unexpected value.
                SetCfgRW(() => Config.Mode, new PgmGlobal20(typeof(BusModeSwitchRseV20)));
                // The device expansion map is bound only for the V20, V21 and V22 RSE creators.
                SetCfgRW(() => Config.DevExpcMap, new PgmGlobal20(typeof(BusDevExpcMap)));
                SetCfgRW(() => Config.Speed, new PgmGlobal20(typeof(BusSpeed57k6)));

                // Data bits share global slot 5 with the EV50 and RseV50 creators.
                SetCfgRW(() => Config.DataBits, new PgmGlobal(5, typeof(int)));
            }
            else
            {
                base.SetConfigRW(c); /* Default processing */
            }
        }
    }

    /////////////////////////////////////////////////////////////////////////////
    /* Bus configuration data for busswitch RSE V21 type */
    public class CfgCreatorBusRseV21 : CfgCreator
    {
        /* Create a list of BaseConfig items that can be processed to create CFG file contents */
        /// <summary>
        /// Build and return the list of configuration items
        /// </summary>
        /// <returns></returns>
        public override System.Collections.Generic.List<BaseConfig> GetConfigs()
        {
            // This returns one item with no index, like the other global-slot creators.
            System.Collections.Generic.List<BaseConfig> CfgData = base.GetConfigs();

            CfgData.Add(new BusSwitchRseV21Config());

            return CfgData;
        }

        /// <summary>
        /// Special config information for Bus switch version of bus config
        /// </summary>
        /// <param name="c"></param>
        protected override void SetConfigRW(BaseConfig c) /* Special items need set into configuration items */
        {
            // This is an exact type match on BusSwitchRseV21Config.
            if (c.GetType().Equals(typeof(BusSwitchRseV21Config)))
            {
                BusSwitchRseV21Config Config = (BusSwitchRseV21Config)c;

                // Mode is bound through the V21-specific enum.
                SetCfgRW(() => Config.Mode, new PgmGlobal20(typeof(BusModeSwitchRseV21)));
                SetCfgRW(() => Config.DevExpcMap, new PgmGlobal20(typeof(BusDevExpcMap)));
                SetCfgRW(() => Config.Speed, new PgmGlobal20(typeof(BusSpeed57k6)));

                SetCfgRW(() => Config.DataBits, new PgmGlobal(5, typeof(int)));
            }
            else
            {
                base.SetConfigRW(c); /* Default processing */
            }
        }
    }

    /////////////////////////////////////////////////////////////////////////////
    /* Bus configuration data for busswitch RSE V22 type */
    public class CfgCreatorBusRseV22 : CfgCreator
    {
        /* Create a list of BaseConfig items that can be processed to create CFG file contents */
        /// <summary>
        /// Build and return the list of configuration items
        /// </summary>
        /// <returns></returns>
        public override System.Collections.Generic.List<BaseConfig> GetConfigs()
        {
            // This returns one item with no index.
            System.Collections.Generic.List<BaseConfig> CfgData = base.GetConfigs();

            CfgData.Add(new BusSwitchRseV22Config());

            return CfgData;
        }

        /// <summary>
        /// Special config information for Bus switch version of bus config
        /// </summary>
        /// <param name="c"></param>
        protected override void SetConfigRW(BaseConfig c) /* Special items need set into configuration items */
        {
            // This is an exact type match on BusSwitchRseV22Config.
            if (c.GetType().Equals(typeof(BusSwitchRseV22Config)))
            {
                BusSwitchRseV22Config Config = (BusSwitchRseV22Config)c;

                // Mode is bound through the V22-specific enum.
                SetCfgRW(() => Config.Mode, new PgmGlobal20(typeof(BusModeSwitchRseV22)));
                SetCfgRW(() => Config.DevExpcMap, new PgmGlobal20(typeof(BusDevExpcMap)));
                SetCfgRW(() => Config.Speed, new PgmGlobal20(typeof(BusSpeed57k6)));

                SetCfgRW(() => Config.DataBits, new PgmGlobal(5, typeof(int)));
            }
            else
            {
                base.SetConfigRW(c); /* Default processing */
            }
        }
    }

    /////////////////////////////////////////////////////////////////////////////
    /* Bus configuration data for busswitch RSE V2.2 E type */
    public class CfgCreatorBusRseV41 : CfgCreator
    {
        /* Create a list of BaseConfig items that can be processed to create CFG file contents */
        /// <summary>
        /// Build and return the list of configuration items
        /// </summary>
        /// <returns></returns>
        public override System.Collections.Generic.List<BaseConfig> GetConfigs()
        {
            // This returns one item with no index.
            System.Collections.Generic.List<BaseConfig> CfgData = base.GetConfigs();

            CfgData.Add(new BusSwitchRseV41Config());

            return CfgData;
        }

        /// <summary>
        /// Special config information for Bus switch version of bus config
        /// </summary>
        /// <param name="c"></param>
        protected override void SetConfigRW(BaseConfig c) /* Special items need set into configuration items */
        {
            // This is an exact type match on BusSwitchRseV41Config.
            if (c.GetType().Equals(typeof(BusSwitchRseV41Config)))
            {
                BusSwitchRseV41Config Config = (BusSwitchRseV41Config)c;

                // Mode reuses the V22 mode enum, and no DevExpcMap binding exists for this
                // variant.
                SetCfgRW(() => Config.Mode, new PgmGlobal20(typeof(BusModeSwitchRseV22)));
                SetCfgRW(() => Config.Speed, new PgmGlobal20(typeof(BusSpeed57k6)));

                SetCfgRW(() => Config.DataBits, new PgmGlobal(5, typeof(int)));
            }
            else
            {
                base.SetConfigRW(c); /* Default processing */
            }
        }
    }
}
