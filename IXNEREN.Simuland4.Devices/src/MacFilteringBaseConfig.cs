/*
 * Holds one indexed MAC filter entry: a mode, a port and an address, each stored through
 * ReadProperty and WriteProperty. Inheriting IndexConfig gives each entry an index.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class MacFilteringBaseConfig : IndexConfig
    {
        public MacFilteringMode FilterMode
        {
            get => (MacFilteringMode)ReadProperty(() => FilterMode);
            set => WriteProperty(() => FilterMode, value);
        }
        /// <summary>
        /// 0 to 15 allows sixteen port numbers; PortControl ties the value to a port selector.
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(15)]
        [PortControl()]
        public int FilterPort
        {
            get => (int)ReadProperty(() => FilterPort);
            set => WriteProperty(() => FilterPort, value);
        }
        public MacAddr FilterAddress
        {
            get => (MacAddr)ReadProperty(() => FilterAddress);
            set => WriteProperty(() => FilterAddress, value);
        }
    }
}
