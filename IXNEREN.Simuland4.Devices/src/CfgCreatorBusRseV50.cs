using System;
using System.Linq.Expressions;


namespace IXNEREN.Simuland4.Devices
{
    /////////////////////////////////////////////////////////////////////////////
    /* Bus configuration data for busswitch RseV50 type */
    public class CfgCreatorBusRseV50 : CfgCreator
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

            CfgData.Add(new BusSwitchRseV50Config());

            return CfgData;
        }

        /// <summary>
        /// Special config information for Switch/Ctrl special version of bus config
        /// </summary>
        /// <param name="c"></param>
        protected override void SetConfigRW(BaseConfig c) /* Special items need set into configuration items */
        {
            // This is an exact type match on BusSwitchRseV50Config.
            if (c.GetType().Equals(typeof(BusSwitchRseV50Config)))
            {
                BusSwitchRseV50Config Config = (BusSwitchRseV50Config)c;
                // Mode and speed are bound by enum type to global slots.
                SetCfgRW(() => Config.Mode, new PgmGlobal20(typeof(BusModeSwitchRseV50)));
                SetCfgRW(() => Config.Speed, new PgmGlobal20(typeof(BusSpeed57k6)));

                // Data bits use global slot 5 as an int.
                SetCfgRW(() => Config.DataBits, new PgmGlobal(5, typeof(int)));

                // The check timeout uses bus feature slot 1, sub item 0, the same as the EV50
                // creator.
                SetCfgRW(() => Config.CheckTimeout, new PgmBusFeatures(1, 0));
            }
            else
            {
                base.SetConfigRW(c); /* Default processing */
            }
        }

    }
}
