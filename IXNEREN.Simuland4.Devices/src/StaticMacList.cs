/*
 * Views a caller's config list as static MAC entries, fetched by Index and counted by type. The
 * list is held, not copied, and is scanned on each access.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    public class StaticMacList
    {
        List<BaseConfig> Configs = null;
        public StaticMacList(List<BaseConfig> cfg)
        {
            Configs = cfg;
        }

        /// <summary>
        /// Single throws when no entry or several entries have this Index. idx is an Index value,
        /// not a list position.
        /// </summary>
        public StaticMacBaseConfig this[int idx] => Configs.Where(c => c is StaticMacBaseConfig && (c as StaticMacBaseConfig).Index == idx).Single() as StaticMacBaseConfig;

        public int Count => Configs.Where(c => c is StaticMacBaseConfig).Count();
    }
}
