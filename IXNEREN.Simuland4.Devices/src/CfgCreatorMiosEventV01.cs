using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    //
    // Version of CfgCreator for MIOS events
    //
    public class CfgCreatorMiosEventV01 : CfgCreator
    {
        /// <summary>
        /// The index and name are stamped onto the config object each time it is bound.
        /// </summary>
        public int MyIdx;
        public string MyName;

        public CfgCreatorMiosEventV01(int idx, string n)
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
            LRet.Add(new MiosEventV01Config());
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
            if (c.GetType().Equals(typeof(MiosEventV01Config)))
            {
                //
                // Retrieve MIOS configuration
                //  Establish actions for each MIOS configuration element
                //
                MiosEventV01Config cConfig = (MiosEventV01Config)c;
                // The index and name are copied onto the object before it is bound.
                cConfig.Index = MyIdx;
                cConfig.MiosName = MyName;

                // Selector 255 binds the whole event, whereas the V01 action uses 254 on the same
                // handler.
                SetCfgRW(() => cConfig.Event, new PgmMiosEvent(255, MyIdx));
            }

            //
            // Fall back to parent
            //
            base.SetConfigRW(c);
        }
    }
}
