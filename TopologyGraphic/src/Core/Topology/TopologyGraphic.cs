/*
 * Topology-view graphic that keeps a TopologyGraph in step with its diagram nodes and wires.
 * AddNode adds a device node to the base graphic and then its extension to the graph, and removing
 * a node from Nodes drops that extension. Wires are found through the line connector's Tag.
 * CreateWireConnection reuses or builds a wire, links its ends to the extensions holding the head
 * and tail blocks, and adds only new wires to the graph.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Syncfusion.Windows.Diagram;
using TopologyGraphic.ExtSyncfusion;
using TopologyGraphic.Global;

namespace TopologyGraphic.Core.Topology
{
    public class TopologyGraphic : GraphicGraphic
    {
        public TopologyGraphic()
        {
            Nodes.CollectionChanged += Nodes_CollectionChanged;
        }

        void Nodes_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Remove is handled; added, replaced or reset items leave the graph as it is.
            if (e.Action == NotifyCollectionChangedAction.Remove)
                foreach (var node in e.OldItems.OfType<Node>())
                {
                    var nodeExt = _graph.Nodes.OfType<DeviceNodeExt>().SingleOrDefault(x => x.DeviceNode.Equals(node));
                    _graph.RemoveNode(nodeExt);
                }
        }

        public Node FindNode(Cfg_Block block)
        {
            // Blocks are matched by the device node's Tag; the result is null when no extension
            // holds the block.
            var result = _graph.Nodes.OfType<DeviceNodeExt>().SingleOrDefault(x => x.DeviceNode.Tag.Equals(block));
            if (result != null) return result.DeviceNode;
            return null;
        }

        public void RemoveNode(Cfg_Block block)
        {
            var result = _graph.Nodes.OfType<DeviceNodeExt>().SingleOrDefault(x => x.DeviceNode.Tag.Equals(block));
            if (result != null) _graph.RemoveNode(result, true);
        }

        public bool AddNode(DeviceNodeExt nodeExt)
        {
            // The extension joins the graph only when the base graphic accepts its device node.
            if (base.AddNode(nodeExt.DeviceNode))
            {
                _graph.AddNode(nodeExt);
                return true;
            }
            return false;
        }

        public DeviceNodeExt CreateNode(Cfg_Block block)
        {
            // Creates but does not register; AddNode must follow.
            return new DeviceNodeExt(block);
        }

        public void RemoveConnection(Cfg_ConnBlock connection)
        {
            if (connection == null)
                return;
            var wireConnection = FindWireConnection(connection);
            if (wireConnection != null)
                _graph.RemoveEdge(wireConnection);
        }

        public IxnerenLineConnector CreateWireConnection(Cfg_ConnBlock connection)
        {
            // end records whether the wire already existed, so it is not added to the graph twice.
            var end = false;
            var wireConnection = FindWireConnection(connection);
            if (wireConnection == null)
                wireConnection = new WireConnection(connection);
            else
                end = true;
            // A null head or tail block keeps whatever endpoint the wire had; a block with no
            // matching extension sets that endpoint to null.
            if (connection.BlockHead != null)
                wireConnection.Head = Graph.Nodes.OfType<DeviceNodeExt>().SingleOrDefault(x => x.DeviceNode.Tag.Equals(connection.BlockHead));
            if (connection.BlockTail != null)
                wireConnection.Tail = Graph.Nodes.OfType<DeviceNodeExt>().SingleOrDefault(x => x.DeviceNode.Tag.Equals(connection.BlockTail));

            wireConnection.HeadPort = connection.PortHead;
            wireConnection.TailPort = connection.PortTail;
            // Tagging the connector with the connection is what lets FindWireConnection and
            // RemoveConnection find this wire later.
            wireConnection.LineConnector.Tag = connection;

            wireConnection.LineConnector.LabelPortVisibility = connection.LabelPortVisibility;
            wireConnection.LineConnector.Label = connection.Label;


            // A new wire goes through TopologyGraph.AddEdge, which may drop it as a duplicate; the
            // connector is returned either way.
            if (end == false)
                _graph.AddEdge(wireConnection);
            return wireConnection.LineConnector;
        }

        public WireConnection FindWireConnection(Cfg_ConnBlock connection)
        {
            var result = _graph.Edges.OfType<WireConnection>().SingleOrDefault(x => x.LineConnector.Tag.Equals(connection));
            if (result != null)
                return result;
            return null;
        }

        private TopologyGraph _graph = new TopologyGraph();

        private List<IxnerenLineConnector> _connectors = new List<IxnerenLineConnector>();

        /// <summary>
        /// Exposes the same graph instance held in _graph.
        /// </summary>
        public TopologyGraph Graph { get { return _graph; } }
    }


}
