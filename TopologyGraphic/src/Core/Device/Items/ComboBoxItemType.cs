/*
 * Enumerates two combo box item kinds, Text and Button; Text is zero and therefore the default.
 */
using ShareIxneren;
using ShareIxneren.Interfaces;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using TopologyGraphic.Events;
using TopologyGraphic.Utility;

namespace TopologyGraphic.Core.Device.Items
{
    public enum ComboBoxItemType
    {
        Text,
        Button
    }
}
