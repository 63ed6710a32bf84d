/*
 * SFP slot whose image depends on both its type and its link state. The Type setter narrows any
 * value to SFP, SFPMetalic or SFPOptic. Both setters call UpdateImage only when the value changes,
 * and the image is then redrawn from the current pair.
 */
using System;
using System.Xml.Serialization;
using TopologyGraphic.Events;

namespace TopologyGraphic.Core.Device.Items
{
    public class SFPPort : PortBase
    {
        protected PortType _type;
        public SFPPort()
        {
            Type = PortType.SFP;

        }

        public override PortType Type
        {
            get { return _type; }
            set
            {
                // The guard compares the incoming value, not its mapped result, so setting Optic
                // while SFPOptic is stored still runs the mapping and redraws.
                if (_type != value)
                {
                    _type = value;
                    switch (value)
                    {
                        // Metalic or SFPMetalic are stored as SFPMetalic, Optic or SFPOptic as
                        // SFPOptic, and anything else, Combo included, as SFP.
                        case PortType.Metalic:
                        case PortType.SFPMetalic:
                            _type=PortType.SFPMetalic;
                            break;
                        case PortType.Optic:
                        case PortType.SFPOptic:
                            _type = PortType.SFPOptic;
                            break;
                        default:
                            _type = PortType.SFP;
                            break;
                    }
  
                    UpdateImage();
                }

            }
        }

        [XmlIgnore]
        public override LinkStatus Link
        {
            get { return _link; }
            set
            {
                // Setting the same link state again does nothing.
                if (_link != value)
                {
                    _link = value;
                    UpdateImage();
                }
            }
        }

        void UpdateImage()
        {
            // Link chooses the active or non-active set and Type the picture within it: LinkUp
            // with SFPMetalic gives FE-OK.png, and LinkDown on a plain SFP gives SFP_slot.png; a
            // Link value not listed leaves the image as it was.
            switch (Link)
            {
                case LinkStatus.LinkUp:
                    switch (Type)
                    {
                        case PortType.SFPMetalic:
                            ImageUri = new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/FE-OK.png");
                            break;

                        case PortType.SFPOptic:
                            ImageUri = new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/OPT-OK.png");
                            break;
                        default:
                            ImageUri = new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/SFP_slot-OK.png");
                            break;
                    }
                    break;

                case LinkStatus.Unknown:
                case LinkStatus.LinkDown:
                    switch (Type)
                    {
                        case PortType.SFPMetalic:
                            ImageUri = new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/FE-non_active.png");
                            break;

                        case PortType.SFPOptic:
                            ImageUri = new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/OPT-non_active.png");
                            break;
                        default:
                            ImageUri = new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/SFP_slot.png");
                            break;
                    }
                    break;
            }
        }
    }
}
