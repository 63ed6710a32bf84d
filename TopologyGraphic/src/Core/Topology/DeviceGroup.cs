/*
 * Plain holder grouping a device node, its label node and an angle stored in radians; it has no
 * behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;
using Syncfusion.Windows.Diagram;
using TopologyGraphic.ExtSyncfusion;
using TopologyGraphic.Global;
using Point = System.Windows.Point;

namespace TopologyGraphic.Core.Topology
{
    public class DeviceGroup
    {
        public DeviceGroup()
        { }

        public Node Device
        {
            get; set;
        }

        public Node Label
        {
            get; set;
        }

        public double AngleRad
        {
            get; set;
        }


    }
}
