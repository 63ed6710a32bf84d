/*
 * Carries the device, topology and context-menu action of a diagram block click to event handlers.
 */
using ShareIxneren.Interfaces;
using System;
using System.Windows.Controls;
using TopologyGraphic.Utility;

namespace TopologyGraphic.Global
{
    public class BlockClickEventArgs : EventArgs
    {
        public IDevice Device { get; set; }

        public Cfg_Topology Topology { get; set; }

        public DiagramContextMenuAction Action { get; set; }
    }
}
