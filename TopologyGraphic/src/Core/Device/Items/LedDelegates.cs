using ShareIxneren;
using ShareIxneren.Interfaces;
using Syncfusion.Windows.Diagram;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using TopologyGraphic.Events;
using TopologyGraphic.Utility;

namespace TopologyGraphic.Core.Device.Items
{
    // Delegate declaration.  
    internal delegate void LedStateChangedHandler(object sender, LedState newState);

    // Delegate declaration.  
    internal delegate void LedColorChangedHandler(object sender, LedColor newColor);
}
