/*
 * Names nine placement regions: four sides, then four corners, then All. Top is zero and All is
 * eight.
 */
using IXNEREN;
using ShareIxneren.Interfaces;
using TopologyGraphic.Core.Device.Items;
using TopologyGraphic.Events;
using IXNEREN.Translates;

namespace TopologyGraphic.Core.Device.Layout
{
    public enum Quadrant
    {
        Top,
        Right,
        Bottom,
        Left,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        All
    }
}
