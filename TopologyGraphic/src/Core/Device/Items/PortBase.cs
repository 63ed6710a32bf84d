/*
 * Base for ports: Speed, Name and Index serialize as XML attributes under the type name Port, and
 * XmlInclude lets the serializer handle the listed subtypes.
 */
using System;
using System.Xml.Serialization;
using TopologyGraphic.Events;
using TopologyGraphic.Global;

namespace TopologyGraphic.Core.Device.Items
{
    [XmlInclude(typeof(MetalicPort))]
    [XmlInclude(typeof(OpticPort))]
    [XmlInclude(typeof(SFPPort))]
    [XmlInclude(typeof(ComboPort))]
    [XmlInclude(typeof(LED))]
    [XmlType(TypeName = "Port")]


    public class PortBase : GraphicElement
    {
        protected LinkStatus _link;

        [XmlAttribute]
        public int Speed { get; set; }

        [XmlAttribute]
        public string Name { get; set; }
        

        [XmlAttribute]
        public int Index { get; set; }

        /// <summary>
        /// Link is not serialized; this setter only stores it, and subclasses add the image choice.
        /// </summary>
        [XmlIgnore]

        public virtual LinkStatus Link
        {
            get { return _link; }
            set { _link = value; }
        }
    }
}
