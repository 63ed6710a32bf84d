/*
 * Gives an indexed, counted view of the Ethernet configs inside a shared BaseConfig list, and
 * filters by type on every access.
 */
namespace IXNEREN.Simuland4.Devices
{
    using System.Collections.Generic;
    using System.Linq;

    public class EthernetList
    {
        private readonly List<BaseConfig> Configs;

        public EthernetList(List<BaseConfig> cfg)
        {
            Configs = cfg;
        }

        public EthernetBaseConfig this[int idx]
        {
            // Matches on each config's Index, not on its list position, and Single throws if no
            // config or more than one config has that Index.
            get { return Configs.Where(c => (c is EthernetBaseConfig) && (c as EthernetBaseConfig).Index == idx).Single() as EthernetBaseConfig; }
        }

        public int Count
        {
            get
            {
                return Configs.Where(c => c is EthernetBaseConfig).Count();
            }
        }
    }
}
