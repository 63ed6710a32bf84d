/*
 * Shows a device's front panel graphic: it reuses the base node creation, then hides the node's
 * ports and its "frontpanel" label so only the image is shown.
 */
using ShareIxneren.Interfaces;
using Syncfusion.Windows.Diagram;
using System;
using System.Xml.Serialization;
using TopologyGraphic.Global;

namespace TopologyGraphic.Core.Device.Items
{
    public class Frontpanel : GraphicElement
    {
        public Frontpanel()
            : base()
        {
        }

        public override Node CreateNode(IDevice dev)
        {
            try
            {
                var node = base.CreateNode(dev);
                node.PortVisibility = PortVisibility.Hidden;
                node.Label = "frontpanel";
                node.LabelVisibility = System.Windows.Visibility.Hidden;
                // Refreshes layout so the hidden ports and label take effect before the node is
                // returned.
                node.UpdateLayout();
                return node;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
