/*
 * A graphic whose MasterDevice comes from its Topology, cast to Cfg_TopologySlaves. XmlIgnore
 * keeps that derived value out of XML serialization.
 */
using ShareIxneren.Interfaces;
using System.Xml.Serialization;

namespace TopologyGraphic.Core.Slaves
{
    public class MiosGraphic : GraphicGraphic
    {
        [XmlIgnore]
        public IDevice MasterDevice { get { return (Topology as TopologyGraphic.Global.Cfg_TopologySlaves).Device;}}

        public MiosGraphic() : base() { }

    }
}
