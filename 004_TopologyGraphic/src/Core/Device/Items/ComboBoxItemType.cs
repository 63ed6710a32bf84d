using ShareIxneren;
using ShareIxneren.Interfaces;
using Syncfusion.UI.Xaml.Diagram;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using TopologyGraphic.Events;
using TopologyGraphic.Utility;
using P_Colors = TopologyGraphic.Properties.Colors;
using P_Images = TopologyGraphic.Properties.Images;

namespace TopologyGraphic.Core.Device.Items
{
    /// <summary>
    /// Whether a combo box entry is shown as plain text or as a button.
    /// </summary>
    public enum ComboBoxItemType
    {
        Text,
        Button
    }
}
