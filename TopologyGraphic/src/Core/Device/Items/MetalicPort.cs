/*
 * Metallic port drawn with the FE images; XmlInclude lets the serializer handle the Port1000T and
 * Port100Tx subtypes when they appear as this type.
 */
using System;
using System.Xml.Serialization;
using TopologyGraphic.Events;

namespace TopologyGraphic.Core.Device.Items
{
    [XmlInclude(typeof(Port1000T))]
    [XmlInclude(typeof(Port100Tx))]
    public class MetalicPort : PortBase
    {
        public MetalicPort()
        {
            Type = PortType.Metalic;
            // Link goes through the virtual setter, so a subclass override such as the rotated one
            // picks the starting image; here it gives FE-non_active.png.
            Link = LinkStatus.Unknown;
        }

        public void SetLinkActivity()
        {
        }

        [XmlIgnore]
        public override LinkStatus Link
        {
            get { return _link; }
            set
            {
                _link = value;
                switch (value)
                {
                    case LinkStatus.LinkDown:
                        ImageUri = new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/FE-non_active.png");
                        break;
                    case LinkStatus.LinkUp:
                        ImageUri = new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/FE-OK.png");
                        break;
                    // Unknown shares the non-active image with LinkDown.
                    case LinkStatus.Unknown:
                        ImageUri = new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/FE-non_active.png");
                        break;
                }
            }
        }
    }
}
