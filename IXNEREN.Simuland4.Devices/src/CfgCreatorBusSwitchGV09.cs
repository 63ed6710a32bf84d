using System;
using System.Linq.Expressions;


namespace IXNEREN.Simuland4.Devices
{
    /////////////////////////////////////////////////////////////////////////////
    /* Bus configuration data for bus switchG config object */
    public class CfgCreatorBusSwitchGV09 : CfgCreatorIndex
    {
        /// <summary>
        /// The index selects which bus's SNMP slots are bound.
        /// </summary>
        public CfgCreatorBusSwitchGV09(int idx) : base(idx)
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
            // The base returns an empty list here, because the null index item is dropped.
            System.Collections.Generic.List<BaseConfig> CfgData = base.GetConfigs();

            BusSwitchGConfigRev01 c = new BusSwitchGConfigRev01();
            // The index is copied into the item because the base does not set it.
            c.Index = Idx;
            CfgData.Add(c);

            return CfgData;
        }

        /// <summary>
        /// Special config information for BusSwitchG special version of bus config
        /// </summary>
        /// <param name="c"></param>
        protected override void SetConfigRW(BaseConfig c) /* Special items need set into configuration items */
        {
            // This is an exact type match on BusSwitchGConfigRev01.
            if (c.GetType().Equals(typeof(BusSwitchGConfigRev01)))
            {
                BusSwitchGConfigRev01 Config = (BusSwitchGConfigRev01)c;
                // Unlike the other SNMP switches, no check timeout is bound, so slot 6 is unused
                // for this variant.
                SetCfgRW(() => Config.Mode, new PgmBusSNMP(typeof(BusModeSwitchGV09), Idx));
                SetCfgRW(() => Config.Speed, new PgmBusSNMP(typeof(BusSpeed57k6), Idx));

                SetCfgRW(() => Config.ManualSpeed, new PgmBusSNMP(typeof(int), 11, Idx));
                SetCfgRW(() => Config.DataBits, new PgmBusSNMP(typeof(int), 3, Idx));
                SetCfgRW(() => Config.Parity, new PgmBusSNMP(typeof(BusParity), Idx));
                SetCfgRW(() => Config.StopBits, new PgmBusSNMP(typeof(BusStopBits), Idx));
            }
            else
            {
                base.SetConfigRW(c); /* Default processing */
            }
        }
    }
}
