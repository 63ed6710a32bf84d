/*
 * Wraps a shared list of configs so callers can pick RSTP port entries by port index without
 * filtering and casting themselves. The list is held by reference, so later changes to it show
 * through.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    public class TopologyRstpPortListConfig
    {
        private List<BaseConfig> Configs; // BaseConfigでも参照はできるがキャストしないと取得できない            
        public TopologyRstpPortListConfig(List<BaseConfig> cfg) { Configs = cfg; }

        /// <summary>
        /// Each lookup rescans the list; Single throws InvalidOperationException when no entry or
        /// more than one entry has that index, so port indexes must be unique.
        /// </summary>
        public TopologyPortConfig this[int idx] { get { return Configs.Where(c => c is TopologyPortConfig && (c as IPortConfig).PortIndex == idx).Single() as TopologyPortConfig; } }
        public int Count { get { return Configs.Where(c => c is TopologyPortConfig).Count(); } }
    }

    public class TopologyRstpPortListStatus
        {
        private List<BaseConfig> Configs; // BaseConfigでも参照はできるがキャストしないと取得できない            
        public TopologyRstpPortListStatus(List<BaseConfig> cfg) { Configs = cfg; }

        public TopologyRstpPortStatus this[int idx] { get { return Configs.Where(c => c is TopologyRstpPortStatus && (c as TopologyRstpPortStatus).PortIndex == idx).Single() as TopologyRstpPortStatus; } }
        public int Count { get { return Configs.Where(c => c is TopologyRstpPortStatus).Count(); } }
    }
}
