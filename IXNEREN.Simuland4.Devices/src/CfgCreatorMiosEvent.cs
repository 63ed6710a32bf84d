using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    //
    // Version of CfgCreator for MIOS events
    //
    public class CfgCreatorMiosEvent : CfgCreator
    {
        /// <summary>
        /// The index and name are stamped onto the config object each time it is bound.
        /// </summary>
        public int MyIdx;
        public string MyName;

        public CfgCreatorMiosEvent(int idx, string n)
        {
            MyIdx = idx;
            MyName = n;
        }

        //
        // Get a list of all configuration objects
        //
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> LRet = base.GetConfigs();

            //
            // Add MIOS event configuration
            //
            LRet.Add(new MiosEventTableConfig());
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
            if (c.GetType().Equals(typeof(MiosEventTableConfig)))
            {
                //
                // Retrieve MIOS configuration
                //  Establish actions for each MIOS configuration element
                //
                MiosEventTableConfig cConfig = (MiosEventTableConfig)c;
                // The index and name are copied onto the object before binding, so the page shows
                // which event it edits.
                cConfig.Index = MyIdx;
                cConfig.MiosName = MyName;

                // Values 2, 3 and 4 select the device ID, register and bit fields of event entry
                // MyIdx.
                SetCfgRW(() => cConfig.IdDev, new PgmMiosEvent(2, MyIdx));
                SetCfgRW(() => cConfig.Reg, new PgmMiosEvent(3, MyIdx));
                SetCfgRW(() => cConfig.Bit, new PgmMiosEvent(4, MyIdx));
            }

            //
            // Fall back to parent
            //
            base.SetConfigRW(c);
        }
    }
}
