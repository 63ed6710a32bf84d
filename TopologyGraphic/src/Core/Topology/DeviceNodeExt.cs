/*
 * Graph node wrapping a configuration block: it builds a device node from the block plus a
 * separate centred label node, and carries a neighbour list, a state and an azimuth for graph
 * work.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Syncfusion.Windows.Diagram;
using IXNEREN.Share;
using TopologyGraphic.Global;

namespace TopologyGraphic.Core.Topology
{
    public class DeviceNodeExt : INode
    {
        private Node _deviceNode;
        private Node _labelNode;
        List<INode> _neighbors = new List<INode>();
        private Cfg_Block _block;

        public DeviceNodeExt(Cfg_Block block)
        {
            // A null block leaves both nodes null, so GetNodes then returns two nulls.
            if (block == null) return;
            _block = block;
            _deviceNode = GraphicElement.CreateNode(block);
            // The label gets a fresh Guid, unrelated to the device node.
            _labelNode = new Node(Guid.NewGuid());
            _labelNode.HorizontalAlignment = HorizontalAlignment.Center;
            _labelNode.VerticalAlignment = VerticalAlignment.Center;
        }

        public Node[] GetNodes()
        {
            // Order is fixed: device node first, label second.
            return new[] {_deviceNode, _labelNode};
        }

        public double Azimut;

        public List<INode> Neighbors
        {
            get { return _neighbors; }
            set { _neighbors = value; }
        }

        public State State
        {
            get; set;
        }

        public Node DeviceNode
        {
            get { return _deviceNode; }
            set { _deviceNode = value; }
        }

        public Node LabelNode
        {
            get { return _labelNode; }
        }
    }
}
