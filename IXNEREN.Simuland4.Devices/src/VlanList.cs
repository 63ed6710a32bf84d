/*
 * Read-only indexed view of the VLAN entries in a shared configuration list. It keeps the list
 * reference, so later changes to the list show through.
 */
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    public class VlanList
    {
        private List<BaseConfig> Configs;

        public VlanList(List<BaseConfig> cfg)
        {
            this.Configs = cfg;
        }

        public VlanBaseConfig this[int idx]
        {
            get
            {
                // Single throws InvalidOperationException when no VLAN entry, or more than one,
                // has this index.
                return Configs.Where(c => ((c is VlanBaseConfig) && (c as VlanBaseConfig).Index == idx)).Single() as VlanBaseConfig;
            }            
        }

        public int Count
        {
            get
            {
                return Configs.Where(c => (c is VlanBaseConfig)).Count();
            }
        }
    }
}
