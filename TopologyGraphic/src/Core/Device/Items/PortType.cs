/*
 * Lists ten port kinds, Metalic through Combo, including three SFP variants. Values count up from
 * zero in declaration order.
 */
using ShareIxneren.Interfaces;
using System.Windows.Controls;
using System.Windows.Media;
using TopologyGraphic.Events;
using TopologyGraphic.Utility;
using System.Windows;

namespace TopologyGraphic.Core.Device.Items
{
    public enum PortType
    {
        Metalic,
        Optic,
        SFP,
        SFPMetalic,
        SFPOptic,
        USB,
        Supply,
        IO,
        LED,
        Combo
    }
}
