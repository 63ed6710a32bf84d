/*
 * Views a caller's config list as slots, found by Index and counted by type. The list is held, not
 * copied, and is rescanned on each access.
 */
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    public class SlotList
    {
        List<BaseConfig> Configs = null;

        public SlotList(List<BaseConfig> cfg)
        {
            Configs = cfg;
        }

        /// <summary>
        /// Single throws InvalidOperationException when no slot or several slots have this Index.
        /// idx is an Index value, not a list position.
        /// </summary>
        public SlotBaseConfig this[int idx] => Configs.Where(c => c is SlotBaseConfig && (c as SlotBaseConfig).Index == idx).Single() as SlotBaseConfig;

        public int Count => Configs.Where(c => c is SlotBaseConfig).Count();
    }
}
