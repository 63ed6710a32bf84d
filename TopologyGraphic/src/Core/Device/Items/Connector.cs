/*
 * Defines the XML-serializable base for connector graphic elements, written under the element name
 * "Conn" with Name as an attribute; the listed subtypes are registered so the serializer can write
 * and read them polymorphically.
 */
using System.Xml.Serialization;
using System.Windows;
using TopologyGraphic.Global;
using TopologyGraphic.Core.Device.Layout;
using Syncfusion.Windows.Diagram;

namespace TopologyGraphic.Core.Device.Items
{
    [XmlType(TypeName = "Conn")]
    [XmlInclude(typeof(UsbConnector))]
    [XmlInclude(typeof(UsbAConnector))]
    [XmlInclude(typeof(UsbCConnector))]
    [XmlInclude(typeof(IO_MRT))]
    [XmlInclude(typeof(SupplyConnector))]
    public class Connector : GraphicElement
    {
        [XmlAttribute]
        public string Name { get; set; }

        #region constructors

        public Connector()
        { 
            
        }

        #endregion constructors
    }
}
