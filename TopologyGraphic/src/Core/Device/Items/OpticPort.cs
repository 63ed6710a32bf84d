/*
 * Optical port drawn with the OPT images: OPT-OK.png when the link is up, OPT-non_active.png
 * otherwise.
 */
using System;
using System.Xml.Serialization;
using TopologyGraphic.Events;

namespace TopologyGraphic.Core.Device.Items
{
    public class OpticPort : PortBase
    {
        public OpticPort()
        {
            Type = PortType.Optic;
            // The constructor does not set Link, so the non-active image is set directly to give a
            // new port a picture.
            ImageUri = new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/OPT-non_active.png");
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
                    case LinkStatus.LinkUp:
                        ImageUri = new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/OPT-OK.png");
                        break;
                    case LinkStatus.LinkDown:
                    // LinkDown and Unknown fall through to one case.
                    case LinkStatus.Unknown:
                        ImageUri = new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/OPT-non_active.png");
                        break;
                }
            }
        }
    }
}
