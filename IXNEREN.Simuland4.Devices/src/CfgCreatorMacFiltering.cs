using System;

namespace IXNEREN.Simuland4.Devices
{
    //
    // Version of CfgCreator for Indexed configuration (MAC filtering)
    //
    public class CfgCreatorMacFiltering : CfgCreatorIndex
    {
        //
        // Constructor
        //
        public CfgCreatorMacFiltering(int idx) : base(idx) { }

        //
        // Allow new index configurations
        //
        protected override IndexConfig NewIndexConfig()
        {
            // Each new index entry is created as a MAC filtering config, so SetConfigRW below
            // recognises it.
            return new MacFilteringBaseConfig();
        }

        //
        // Read the current configuration into a C# programming-friendly object.
        //
        protected override void SetConfigRW(BaseConfig c)
        {
            //
            // What kind of object have we been given?
            //
            if (c.GetType().Equals(typeof(MacFilteringBaseConfig)))
            {
                //
                // Retrieve index configuration
                //  Restrict to the index set in this instance
                //  Establish actions for each index configuration element
                //
                MacFilteringBaseConfig cConfig = (MacFilteringBaseConfig)c;
                // The first argument selects the table column (2 mode, 3 port, 4 address), and Idx
                // limits the binding to this instance's entry.
                SetCfgRW(() => cConfig.FilterMode, new MacFilteringSnmp(2, Idx));
                SetCfgRW(() => cConfig.FilterPort, new MacFilteringSnmp(3, Idx));
                SetCfgRW(() => cConfig.FilterAddress, new MacFilteringSnmp(4, Idx));
            }
            else
                //
                // Fall back to parent
                //
                base.SetConfigRW(c);
        }
    }
}
