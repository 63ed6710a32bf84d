/*
 * Enumerates two vertical alignment choices, Top and Bottom; Top is zero and therefore the default
 * value.
 */
using ShareIxneren.Interfaces;
using Syncfusion.Windows.Diagram;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using TopologyGraphic.Core.Device.Items;
using TopologyGraphic.Events;

namespace TopologyGraphic.Core.Device.Layout
{
    public enum AlignmentY
    {
        Top, Bottom
    }
}
