using System;
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    //
    // Version of CfgCreator for Port Mirroring
    // of the RSTP based managed switch
    //
    public class CfgCreatorMirroring10SV01 : CfgCreator
    {
        //
        // Get a list of all configuration objects
        //
        public override List<BaseConfig> GetConfigs()
        {
            // The parent's objects are kept and the mirroring object is appended after them.
            List<BaseConfig> LRet = base.GetConfigs();

            //
            // Add port mirroring configuration
            //
            LRet.Add(new MirroringV01Config());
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
            if (c.GetType().Equals(typeof(MirroringV01Config)))
            {
                //
                // Retrieve mirroring configuration
                //  Establish actions for each mirroring configuration element
                //
                MirroringV01Config cConfig = (MirroringV01Config)c;
                // Both ports share the first argument 0 and differ only by the second: 2 for
                // ingress and 3 for egress.
                SetCfgRW(() => cConfig.IngressPort, new PgmMirror107(0, 2));
                SetCfgRW(() => cConfig.EgressPort, new PgmMirror107(0, 3));
            }
            else
                //
                // Fall back to parent
                //
                base.SetConfigRW(c);
        }
    }
}
