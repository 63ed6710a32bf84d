/*
 * Read-only view over a shared list of configurations that exposes only the CmBaseConfig entries,
 * looked up by their Index.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
    public class CmList
    {
        private List<BaseConfig> Configs;

        public CmList(List<BaseConfig> cfg)
        {
            // Keeps the caller's list reference rather than a copy, so later additions show up in
            // Count and the indexer.
            Configs = cfg;
        }

        public CmBaseConfig this[int idx]
        {
            get
            {
                // Single throws InvalidOperationException when no entry, or more than one entry,
                // has this Index; each lookup scans the whole list.
                return Configs.Where(c => (c is CmBaseConfig) && ((CmBaseConfig)c).Index == idx).Single() as CmBaseConfig;
            }
        }

        public int Count
        {
            get
            {
                return Configs.Where(c => c is CmBaseConfig).Count();
            }
        }
    }
}
