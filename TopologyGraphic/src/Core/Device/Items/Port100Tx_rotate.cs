/*
 * Port100Tx variant using the rotated FE images; Speed 100 and the serialized members come from
 * its bases.
 */
using System;
using System.Xml.Serialization;
using TopologyGraphic.Events;

namespace TopologyGraphic.Core.Device.Items
{
    public class Port100Tx_rotate : Port100Tx
    {
        public Port100Tx_rotate()
        {
        }

        /// <summary>
        /// Because MetalicPort's constructor sets Link to Unknown through this override, a new
        /// instance already shows FE-non_active_rotate.png; LinkUp switches to FE-OK_rotate.png.
        /// </summary>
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
                        ImageUri = new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/FE-non_active_rotate.png");
                        break;
                    case LinkStatus.LinkUp:
                        ImageUri = new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/FE-OK_rotate.png");
                        break;
                    // Unknown reuses the LinkDown image.
                    case LinkStatus.Unknown:
                        ImageUri = new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/FE-non_active_rotate.png");
                        break;
                }
            }
        }
    }
}
