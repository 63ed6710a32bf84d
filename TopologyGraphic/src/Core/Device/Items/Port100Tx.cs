/*
 * Metallic port with Speed 100; XmlInclude registers the rotated subtype for serialization.
 */
using System.Xml.Serialization;
using TopologyGraphic.Events;

namespace TopologyGraphic.Core.Device.Items
{
    [XmlInclude(typeof(Port100Tx_rotate))]
    public class Port100Tx : MetalicPort
    {
        public Port100Tx()
        {
        Speed = 100;

        }
    }
}
