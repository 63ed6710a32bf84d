using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    //
    // Version of CfgCreator for MIOS actions
    //
    public class CfgCreatorMiosAction : CfgCreator
    {
        /// <summary>
        /// The index and name are stamped onto the config object each time it is bound.
        /// </summary>
        public int MyIdx;
        public string MyName;

        public CfgCreatorMiosAction(int idx, string n)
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
            LRet.Add(new MiosActionTableConfig());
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
            if (c.GetType().Equals(typeof(MiosActionTableConfig)))
            {
                //
                // Retrieve MIOS configuration
                //  Establish actions for each MIOS configuration element
                //
                MiosActionTableConfig cConfig = (MiosActionTableConfig)c;
                // The index and name are copied onto the object before binding, so the page shows
                // which action it edits.
                cConfig.Index = MyIdx;
                cConfig.MiosName = MyName;

                // Values 2, 3 and 4 select the device ID, register and bit fields of action entry
                // MyIdx.
                SetCfgRW(() => cConfig.IdDev, new PgmMiosAction(2, MyIdx));
                SetCfgRW(() => cConfig.Reg, new PgmMiosAction(3, MyIdx));
                SetCfgRW(() => cConfig.Bit, new PgmMiosAction(4, MyIdx));
            }

            //
            // Fall back to parent
            //
            base.SetConfigRW(c);
        }
    }
}
