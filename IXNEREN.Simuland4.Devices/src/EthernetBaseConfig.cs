/*
 * Indexed Ethernet settings; IndexName is a plain auto-property and is not stored through
 * ReadProperty or WriteProperty.
 */
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class EthernetBaseConfig : IndexConfig, IIndexName, ILabel_BusEth
    {
        [ValueDoNotDisplay]
        public string IndexName { get; set; }
    }
}
