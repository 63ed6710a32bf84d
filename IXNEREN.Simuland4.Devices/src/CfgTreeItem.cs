using System.Collections.Generic;
using System.Xml.Serialization;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// One node of the config and status trees (Resources/CfgTree): a group with a text key and
    /// sub-items, or, with no sub-items, a leaf whose Key names a config or status class.
    /// </summary>
    [XmlType("Group")]
    public class CfgTreeItem
    {
        public string Key { get; set; }

        [XmlElement("Group")]
        public List<CfgTreeItem> Group { get; set; } = new List<CfgTreeItem>();
    }
}
