/*
 * Builds the list of per-port configuration objects for one switch port. GetConfigs calls a fixed
 * sequence of virtual factory hooks, which return null by default, and keeps only the non-null
 * results. Each kept object that implements IPortConfig gets this port's index and name.
 * Subclasses override the hooks to choose concrete config types, and override SetConfigRW to bind
 * those types' fields. The class also has helpers that turn the names of ports sharing a PoE chip
 * into a readable range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXNEREN.Share;
using Serilog;

namespace IXNEREN.Simuland4.Devices
{
    public class CfgCreatorPort : CfgCreator
    {
        /// <summary>
        /// Zero-based port index passed to the constructor; PgmPortIndex derives the one-based form
        /// from it.
        /// </summary>
        private int _portIdx;
        /// <summary>
        /// Per-port offset table read by GetPortOffset and counted by PgmPortCount; it may be null,
        /// as the Bb subclasses pass it.
        /// </summary>
        private int[] _portRemap;

        /// <summary>
        /// When false, GetConfigs never calls NewRateIn or NewRateOut, so a subclass's rate-limit
        /// overrides are skipped.
        /// </summary>
        public bool HasRateLimit = true;
        public bool EnabledMirror;
        public bool EnabledInitialPriority;
        public bool EnabledOamEfm;

        public CfgCreatorPort(int idx, int[] remap)
        {
            _portIdx = idx;
            _portRemap = remap;
        }

        public string PortName { get; set; }

        public string[] PortNames { get; set; }

        protected int PortIndex
        {
            get { return _portIdx; }
        }

        /// <summary>
        /// Example: PortIndex 0 gives PgmPortIndex 1.
        /// </summary>
        public int PgmPortIndex
        {
            get { return PortIndex + 1; }           // PGM indexy portu od 1
        }

        public int PgmCpuPortIndex
        {
            get { return 0; }                       // v PGM to je 0
        }

        protected int[] PortRemap
        {
            get { return _portRemap; }
        }

        /// <summary>
        /// Example: a remap of 8 entries gives 9. Count() on a null remap throws, so this needs a
        /// non-null remap.
        /// </summary>
        protected int PgmPortCount
        {
            get { return _portRemap.Count() + 1; }  // pocet porut se plevym, je to i pocet cilovych portu
        }


        /// <summary>
        /// Translates a zero-based port index into the remap value, for example remap {3,2,1,0}
        /// with idx 1 gives 2. An index at or past the end throws the explicit exception, and a
        /// negative index throws from the array access.
        /// </summary>
        protected int GetPortOffset(int idx)
        {
            if (idx < PortRemap.Length) return PortRemap[idx];
            else throw new Exception("Wrong port index");
        }


        /// <summary>
        /// Adds to whatever the base returns, in a fixed order: status, control, VLAN, priority,
        /// ATU, PoE, diagnostics, stats, SFP, mirror and OAM, then rate limits last.
        /// </summary>
        public override List<BaseConfig> GetConfigs()
        {
            List<BaseConfig> list = base.GetConfigs();

            List<BaseConfig> ports = new List<BaseConfig>();
            ports.Add(NewStatus());
            ports.Add(NewControl());
            ports.Add(NewVlan());
            ports.Add(NewPriority());
            ports.Add(NewAtu());
            ports.Add(NewPoeControl());
            ports.Add(NewPoePowerControl());
            ports.Add(NewDiagnosticConfig());
            ports.Add(NewPoeStatus());
            ports.Add(NewPoePowerStatus());
            ports.Add(NewStats());
            ports.Add(NewSfpStatus());
            ports.Add(NewMirror());
            ports.Add(NewOamEfm());
            ports.Add(NewOamEfmStatus());

            // new feature only on selected products
            if (HasRateLimit)
            {
                ports.Add(NewRateIn());
                ports.Add(NewRateOut());
            }

            // Null hook results are dropped here, so a subclass disables a feature simply by
            // returning null.
            for (int i = 0; i < ports.Count; i++)
            {
                if (ports[i] != null)
                {
                    // Only IPortConfig objects receive the index and name; other configs are added
                    // unchanged.
                    if ((ports[i] as IPortConfig) != null)
                    {
                        (ports[i] as IPortConfig).PortIndex = PortIndex;
                        (ports[i] as IPortConfig).PortName = PortName;
                    }
                    list.Add(ports[i]);
                }
            }

            return list;
        }


        /// <summary>
        /// All factory hooks below return null here, so a bare CfgCreatorPort contributes no port
        /// configs.
        /// </summary>
        protected virtual PortBaseStatus NewStatus()
        {
            return null;
        }

        protected virtual PortControlBaseConfig NewControl()
        {
            return null;
        }


        protected virtual PortVlanBaseConfig NewVlan()
        {
            return null;
        }


        protected virtual PortPriorityBaseConfig NewPriority()
        {
            return null;
        }

        protected virtual PortAtuBaseConfig NewAtu()
        {
            return null;
        }

        protected virtual PortRateInBaseConfig NewRateIn()
        {
            return null;
        }

        protected virtual PortRateOutBaseConfig NewRateOut()
        {
            return null;
        }

        protected virtual PortMirrorBaseConfig NewMirror()
        {
            return null;
        }

        protected virtual PortOamEfmBaseConfig NewOamEfm()
        {
            return null;
        }

        protected virtual PortPoeBaseStatus NewPoeStatus()
        {
            return null;
        }

        protected virtual PoePowerBaseStatus NewPoePowerStatus()
        {
            return null;
        }

        protected virtual PortPoeBaseConfig NewPoeControl()
        {
            return null;
        }

        protected virtual PoePowerBaseConfig NewPoePowerControl()
        {
            return null;
        }

        protected virtual PortDiagnosticBaseConfig NewDiagnosticConfig()
        {
            return null;
        }

        protected virtual PortStatsBaseStatus NewStats()
        {
            return null;
        }

        protected virtual PortSfpBaseStatus NewSfpStatus()
        {
            return null;
        }

        protected virtual PortOamEfmBaseStatus NewOamEfmStatus()
        {
            return null;
        }


        /// <summary>
        /// Looks up the chip of port filter_port_idx and lists every port on that chip. Example:
        /// ChipIndexPerPort {0,0,1,1} with filter 2 gives chip 1, ports 2 and 3, so
        /// names[2]-names[3]. An out-of-range filter_port_idx throws.
        /// </summary>
        public string GetPortRangesWithTheSamePoeChip(IPoePowerPerPortConfig port_poe_power_limits, int filter_port_idx) {
            // 1: find all portnames with same poe chip index as the port with filter_port_idx
            string[] all_ports_with_the_same_poe_chip = GetPortNamesWithTheSamePoeChip(port_poe_power_limits.ChipIndexPerPort, port_poe_power_limits.ChipIndexPerPort[filter_port_idx]);

            // 2: make user readable string
            return GetPortRangeStringFromArray(all_ports_with_the_same_poe_chip);
        }


        /// <summary>
        /// Gives only the first and last name, so the result reads as one range even if the
        /// matching ports are not contiguous. Empty input gives an empty string, and one name gives
        /// that name alone.
        /// </summary>
        protected string GetPortRangeStringFromArray(string[] all_ports_with_the_same_poe_chip) {
            int names_cnt = all_ports_with_the_same_poe_chip.Length;

            if (names_cnt <= 0) return string.Empty;
            else if (names_cnt == 1) return all_ports_with_the_same_poe_chip[0];
            else return string.Format("{0}-{1}", all_ports_with_the_same_poe_chip[0], all_ports_with_the_same_poe_chip[names_cnt - 1]);
        }


        /// <summary>
        /// The second argument is compared against chip indexes, not port indexes; the output keeps
        /// ascending port order.
        /// </summary>
        protected string[] GetPortNamesWithTheSamePoeChip(int[] chip_idxes_per_port, int filter_port_idx) {
            List<string> all_ports_with_the_same_poe_chip = new List<string>();

            for (int i = 0; i < chip_idxes_per_port.Length; i++) {
                if (chip_idxes_per_port[i] == filter_port_idx) {
                    // If PortNames is null or shorter than the chip array, the exception is
                    // swallowed and that port is left out of the result.
                    try {
                        all_ports_with_the_same_poe_chip.Add(PortNames[i]);
                    }
                    catch { } // catch exception just in case
                }
            }

            return all_ports_with_the_same_poe_chip.ToArray();
        }
    }
}
