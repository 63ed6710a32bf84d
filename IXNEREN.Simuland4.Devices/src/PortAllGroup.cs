/*
 * Gives one port a typed view over a shared list of configuration objects. Each property scans the
 * list for entries of one type, including subclasses, whose port index equals this group's index.
 * It returns the single match, or null if there are none or several. Nothing is cached, so every
 * read re-scans the list and sees later changes to it.
 */
namespace IXNEREN.Simuland4.Devices
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class PortAllGroup : PortBaseGroup
    {
        /// <summary>
        /// Shared list, not copied. It is null for groups built by the name-only PortsList
        /// constructor, and then every lookup below throws from LINQ, so only PortName can be used.
        /// </summary>
        private List<BaseConfig> Configs;
        /// <summary>
        /// Index matched against each entry's PortIndex. It is separate from the
        /// IPortConfig.PortIndex that PortBaseGroup implements explicitly, which this constructor
        /// leaves at its default.
        /// </summary>
        private int PortIndex;

        public PortAllGroup(int idx, List<BaseConfig> cfg)
        {
            PortIndex = idx;
            Configs = cfg;
        }

        public PortBasicStatus Status
        {
            get
            {
                // OfType also yields subclasses of PortBasicStatus, so a derived status object for
                // this port counts as a match.
                var res = Configs.OfType<PortBasicStatus>().Where(c => c.PortIndex == PortIndex);
                // Several entries for the same port give null rather than the first one. For
                // example, two entries with port index 3 make Count() 2, so Status returns null.
                // Count() and Single() each enumerate the filter once.
                if (res.Count() != 1) return null;
                return res.Single();
            }
        }

        public PortStatsBaseStatus Stats
        {
            get
            {
                // The `is` test matches derived types, and the filter then reads the port index
                // through IPortConfig.
                var res = Configs.Where(c => c is PortStatsBaseStatus && (c as IPortConfig).PortIndex == PortIndex);
                if (res.Count() != 1) return null;
                return res.Single() as PortStatsBaseStatus;
            }
        }

        public PortSfpBaseStatus Sfp
        {
            get
            {
                var res = Configs.Where(c => c is PortSfpBaseStatus && (c as IPortConfig).PortIndex == PortIndex);
                if (res.Count() != 1) return null;
                return res.Single() as PortSfpBaseStatus;
            }
        }

        public PortControlBaseConfig Control
        {
            get
            {
                var res = Configs.Where(c => c is PortControlBaseConfig && (c as IPortConfig).PortIndex == PortIndex);
                if (res.Count() != 1) return null;
                return res.Single() as PortControlBaseConfig;
            }
        }

        public PortVlanBaseConfig Vlan
        {
            get
            {
                // Matches PortVlan107Config, PortVlan6097Config and its V02/V03 subclasses, and
                // PortVlan8995Config alike. A port should carry only one of them.
                var res = Configs.Where(c => c is PortVlanBaseConfig && (c as IPortConfig).PortIndex == PortIndex);
                if (res.Count() != 1) return null;
                return res.Single() as PortVlanBaseConfig;
            }
        }

        public PortPriorityBaseConfig Priority
        {
            get
            {
                // Both PortPriority6097Config and PortPriority8995Config satisfy this test.
                var res = Configs.Where(c => c is PortPriorityBaseConfig && (c as IPortConfig).PortIndex == PortIndex);
                if (res.Count() != 1) return null;
                return res.Single() as PortPriorityBaseConfig;
            }
        }

        public PortAtuBaseConfig Atu
        {
            get
            {
                var res = Configs.Where(c => c is PortAtuBaseConfig && (c as IPortConfig).PortIndex == PortIndex);
                if (res.Count() != 1) return null;
                return res.Single() as PortAtuBaseConfig;
            }
        }

        public PortPoeBaseStatus PoeStatus
        {
            get
            {
                var res = Configs.Where(c => c is PortPoeBaseStatus && (c as IPortConfig).PortIndex == PortIndex);
                if (res.Count() != 1) return null;
                return res.Single() as PortPoeBaseStatus;
            }
        }

        public PortPoeBaseConfig PoeControl
        {
            get
            {
                var res = Configs.Where(c => c is PortPoeBaseConfig && (c as IPortConfig).PortIndex == PortIndex);
                if (res.Count() != 1) return null;
                return res.Single() as PortPoeBaseConfig;
            }
        }

        public PortMirrorBaseConfig Mirror
        {
            get
            {
                var res = Configs.Where(c => c is PortMirrorBaseConfig && (c as IPortConfig).PortIndex == PortIndex);
                if (res.Count() != 1) return null;
                return res.Single() as PortMirrorBaseConfig;
            }
        }

        public PortRateInBaseConfig RateIn
        {
            get
            {
                // Matches every PortRateIn… type, but not PortRate6097Config, which derives from
                // PortRateBaseConfig directly.
                var res = Configs.Where(c => c is PortRateInBaseConfig && (c as IPortConfig).PortIndex == PortIndex);
                if (res.Count() != 1) return null;
                return res.Single() as PortRateInBaseConfig;
            }
        }

        public PortRateOutBaseConfig RateOut
        {
            get
            {
                // Matches every PortRateOut… type, including the V01 variants.
                var res = Configs.Where(c => c is PortRateOutBaseConfig && (c as IPortConfig).PortIndex == PortIndex);
                if (res.Count() != 1) return null;
                return res.Single() as PortRateOutBaseConfig;
            }
        }

        public PortOamEfmBaseConfig OamEfm
        {
            get
            {
                var res = Configs.Where(c => c is PortOamEfmBaseConfig && (c as IPortConfig).PortIndex == PortIndex);
                if (res.Count() != 1) return null;
                return res.Single() as PortOamEfmBaseConfig;
            }
        }

        public PortOamEfmBaseStatus OamEfmStatus
        {
            get
            {
                var res = Configs.Where(c => c is PortOamEfmBaseStatus && (c as IPortConfig).PortIndex == PortIndex);
                if (res.Count() != 1) return null;
                return res.Single() as PortOamEfmBaseStatus;
            }
        }
    }
}
