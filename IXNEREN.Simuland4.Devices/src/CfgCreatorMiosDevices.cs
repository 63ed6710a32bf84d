using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    //
    // Version of CfgCreator for MIOS devices
    //
    public class CfgCreatorMiosDevices : CfgCreator
    {
        //
        // Get a list of all configuration objects
        //
        public override List<BaseConfig> GetConfigs()
        {
            // The parent's objects are kept and the devices object is appended after them.
            List<BaseConfig> LRet = base.GetConfigs();

            //
            // Add MIOS devices configuration
            //
            LRet.Add(new MiosDevicesV01Config());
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
            if (c.GetType().Equals(typeof(MiosDevicesV01Config)))
            {
                //
                // Retrieve MIOS devices configuration
                //
                MiosDevicesV01Config cConfig = (MiosDevicesV01Config)c;
                // Returning here keeps this object away from the parent's handling; no fields are
                // bound for it.
                return;
            }

            //
            // Fall back to parent
            //
            base.SetConfigRW(c);
        }
    }
}
