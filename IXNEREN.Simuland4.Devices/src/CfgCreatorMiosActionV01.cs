using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    //
    // Version of CfgCreator for MIOS actions
    //
    public class CfgCreatorMiosActionV01 : CfgCreator
    {
        /// <summary>
        /// The index and name are stamped onto the config object each time it is bound.
        /// </summary>
        public int MyIdx;
        public string MyName;

        public CfgCreatorMiosActionV01(int idx, string n)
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
            // Add MIOS action configuration
            //
            LRet.Add(new MiosActionV01Config());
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
            if (c.GetType().Equals(typeof(MiosActionV01Config)))
            {
                //
                // Retrieve MIOS configuration
                //  Establish actions for each MIOS configuration element
                //
                MiosActionV01Config cConfig = (MiosActionV01Config)c;
                // The index and name are copied onto the object before it is bound.
                cConfig.Index = MyIdx;
                cConfig.MiosName = MyName;

                // The action is bound through PgmMiosEvent with selector 254, not through an
                // action handler.
                SetCfgRW(() => cConfig.Action, new PgmMiosEvent(254, MyIdx));
            }

            //
            // Fall back to parent
            //
            base.SetConfigRW(c);
        }
    }
}
