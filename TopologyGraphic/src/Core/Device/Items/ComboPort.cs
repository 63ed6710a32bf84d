/*
 * Port whose image follows its type and link state: SFPOptic uses the OPT images, every other type
 * the combo images. The Type setter sets a non-active image, and the Link setter later replaces it
 * with the image for that link state.
 */
using System;
using System.Xml.Serialization;
using TopologyGraphic.Events;

namespace TopologyGraphic.Core.Device.Items
{
    public class ComboPort : PortBase
    {

        protected PortType _type;

        public ComboPort()
        {
            // Combo falls to the default branch, so a new port shows combo-non_active.png.
            Type = PortType.Combo;
        }

        /// <summary>
        /// Setting Type picks the image for that type only; a later Link change overwrites it with
        /// the image of that link state for the current type.
        /// </summary>
        public override PortType Type
        {
            get { return _type; }
            set
            {
                _type = value;
                switch (value)
                {
                    case PortType.SFPOptic:
                        ImageUri = new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/OPT-non_active.png");
                        break;
                    default:
                        ImageUri = new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/combo-non_active.png");
                        break;
                }

            }
        }

        [XmlIgnore]
        public override LinkStatus Link
        {
            get { return _link; }
            set
            {
                _link = value;
                // The prefix comes from the stored type; for example SFPOptic with LinkUp gives
                // OPT-OK.png, and Combo with LinkUp gives combo-OK.png.
                string prefix = _type == PortType.SFPOptic ? "OPT" : "combo";
                switch (value)
                {
                    case LinkStatus.LinkUp:
                        ImageUri = new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/" + prefix + "-OK.png");
                        break;
                    case LinkStatus.LinkDown:
                        ImageUri = new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/" + prefix + "-non_active.png");
                        break;
                               // Unknown shows the same non-active image as LinkDown; any value
                               // not listed leaves ImageUri unchanged.
                               case LinkStatus.Unknown:
                        ImageUri = new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/" + prefix + "-non_active.png");
                        break;
                }
            }
        }
    }
}
