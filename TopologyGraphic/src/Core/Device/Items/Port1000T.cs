/*
 * Metallic port that only sets Speed to 1000; all drawing comes from MetalicPort.
 */
using System.Xml.Serialization;
using TopologyGraphic.Events;

namespace TopologyGraphic.Core.Device.Items
{
    public class Port1000T : MetalicPort
    {
        public Port1000T()
        {
            Speed = 1000;
        }
    }
}
