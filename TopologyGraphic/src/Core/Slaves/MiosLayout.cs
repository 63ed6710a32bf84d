/*
 * Builds and lays out a master/slave diagram. AddBlocks creates nodes the user cannot delete, each
 * with a detail context menu and a double-click handler. When a node loads, it gets a description
 * adorner if it is the master block, or a measuring adorner otherwise. AddEdges draws only
 * connections that have the master device at one end, turned so the master is the head, and
 * UpdateSlaveInfo pushes measured values into a slave's measuring adorner. LayoutRefresh pulls
 * non-primary connectors out so the hierarchical tree layout runs on primary edges only, then puts
 * them back.
 */
using IXNEREN.Share;
using ShareIxneren.Devices;
using ShareIxneren.Interfaces;
using Syncfusion.Windows.Diagram;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using TopologyGraphic.Enums;
using TopologyGraphic.Events;
using TopologyGraphic.ExtSyncfusion;
using TopologyGraphic.Global;
using TopologyGraphic.Utility;

namespace TopologyGraphic.Core.Slaves
{
    public class MiosLayout : GraphicLayout
    {
        /// <summary>
        /// Holds the connectors that RemoveLoops took out, for InsertLoops to put back. Each
        /// RemoveLoops call replaces the list, and it stays null until the first call, so
        /// InsertLoops must follow its matching RemoveLoops.
        /// </summary>
        List<MyLineConnector> _removeList;

        public MiosLayout(Syncfusion.Windows.Diagram.DiagramView diagramView, MiosGraphic graphic)
            : base(diagramView)
        {
            Graphic = graphic;
        }

        #region Methods

        /// <summary>
        /// Sets the flag on every Node and LineConnector. LayoutRefresh turns it on while it moves
        /// connectors and turns it off afterwards, matching the false that CreateNode sets.
        /// </summary>
        private void AllowDeleteAll(bool allow)
        {
            foreach (var item in _diagramModel.Nodes.OfType<Node>())
            {
                item.AllowDelete = allow;
            }
            foreach (var item in _diagramModel.Connections.OfType<LineConnector>())
            {
                item.AllowDelete = allow;
            }
        }

        private void RemoveLoops(CollectionExt connections)
        {
            _removeList = new List<MyLineConnector>();
            // ToArray takes a snapshot because items are removed from the same collection inside
            // the loop.
            foreach (var item in connections.OfType<MyLineConnector>().ToArray())
            {
                if (!item.IsPrimary)
                {
                    _removeList.Add(item);
                    connections.Remove(item);
                }
            }
        }

        private void InsertLoops(CollectionExt connections)
        {
            foreach (var item in _removeList)
            {
                connections.Add(item);
            }
        }

        protected override Node CreateNode(Cfg_Block block)
        {
            Syncfusion.Windows.Diagram.Node node = Global.GraphicElement.CreateNode(block);
            // Nodes start out not deletable by the user.
            node.AllowDelete = false;
            return node;
        }

        protected override void AddBlocks(IEnumerable<Cfg_Block> blocks, DiagramType type)
        {
            foreach (Cfg_Block block in blocks)
            {
                // Blocks that already have a node are skipped, so repeated calls with the same
                // blocks add no duplicates.
                if (Global.GraphicElement.FindNode(DiagramModel, block) == null)
                {
                    Node node = CreateNode(block);

                    // Both known block types get the same menu and handler; any other block type
                    // throws and stops the remaining blocks from being added.
                    if (block is Cfg_BlockDevMini)
                    {
                        node.ContextMenu = DiagramContextMenu.AddContextMenu(DiagramContextMenuType.DeviceMiosDetail);
                        node.PreviewMouseDoubleClick += DiagramContextMenu.AddDoubleClickMethod(DiagramContextMenuType.DeviceMiosDetail);
                    }
                    else if (block is Cfg_BlockDevSlave)
                    {
                        node.ContextMenu = DiagramContextMenu.AddContextMenu(DiagramContextMenuType.DeviceMiosDetail);
                        node.PreviewMouseDoubleClick += DiagramContextMenu.AddDoubleClickMethod(DiagramContextMenuType.DeviceMiosDetail);
                    }
                    else
                        throw new NotImplementedException("Neni prirazena akce pri dvojkliku nebo vyvolani kontextove nabidky.");

                    // The adorner is attached on Loaded, once the node is in the visual tree and
                    // an adorner layer can be found.
                    node.Loaded += node_Loaded;

                    DiagramModel.Nodes.Add(node);
                    Graphic.AddNode(node);
                }
            }
        }

        protected virtual void node_Loaded(object sender, RoutedEventArgs e)
        {
            System.Windows.Documents.AdornerLayer adornerLayer = System.Windows.Documents.AdornerLayer.GetAdornerLayer((sender as Node) as System.Windows.Media.Visual);
            // Loaded can fire more than once; the _adorners check keeps each node to a single
            // adorner.
            if (adornerLayer != null && !_adorners.ContainsKey((Node)sender))
            {
                System.Windows.Documents.Adorner adorner;

                // The master block gets a top-left label made of "Master" followed by its device's
                // formatted text. Every other node gets a bottom-left measuring adorner, which
                // UpdateSlaveInfo fills later.
                if ((sender as Node).Tag != null && (sender as Node).Tag is Cfg_BlockDevMini)
                {
                    adorner = new Adorners.DescriptionAdorner((Node)sender);
                    adorner.HorizontalAlignment = HorizontalAlignment.Left;
                    adorner.VerticalAlignment = VerticalAlignment.Top;

                    (adorner as Adorners.DescriptionAdorner).FormattedString =
                        new System.Windows.Media.FormattedText("Master\r\n" +
                            ((IFormattedLabel)((sender as Node).Tag as Cfg_BlockDevMini).Device).FormattedString.Text,
                        C_ShareGlobal.CurrentCultureInfo,
                        System.Windows.FlowDirection.LeftToRight,
                        new System.Windows.Media.Typeface("Verdana"),
                        11, System.Windows.Media.Brushes.Black);
                }
                else
                {
                    adorner = new Adorners.MeasuringAdorner((Node)sender);
                    adorner.HorizontalAlignment = HorizontalAlignment.Left;
                    adorner.VerticalAlignment = VerticalAlignment.Bottom;
                }

                adornerLayer.Add(adorner);
                _adorners.Add(((Node)sender), adornerLayer);
            }
        }

        /// <summary>
        /// Finds the device's node and its measuring adorner. When Default is set it clears the
        /// shown data; otherwise it calls BeginAddingData and then adds each entry of e.Values. Any
        /// exception goes to Debugger.Break instead of propagating.
        /// </summary>
        internal void UpdateSlaveInfo(SlaveDetailCmdArgs e)
        {
            try
            {
            if (e != null && e.Device != null)
            {
                Node node = Global.GraphicElement.FindNode(_diagramModel, e.Device as IDevice);
                if (node != null)
                {
                    System.Windows.Documents.AdornerLayer layer = System.Windows.Documents.AdornerLayer.GetAdornerLayer(node as System.Windows.Media.Visual);
                    if (layer != null)
                    {
                        // The master node carries only a description adorner, so this yields null
                        // for it and nothing is updated. More than one measuring adorner would
                        // throw and be caught below.
                        Adorners.MeasuringAdorner adornerLayer = layer.GetAdorners(node).OfType<Adorners.MeasuringAdorner>().SingleOrDefault();
                        if (adornerLayer != null)
                        {
                            if (e.Default)
                            {
                                adornerLayer.ClearMeasuredData();
                            }
                            else
                            {
                                adornerLayer.BeginAddingData();
                                foreach (var j in e.Values)
                                {
                                    adornerLayer.AddMeasuredData(j.Key.Key, j.Key.Value, j.Value);
                                }
                            }
                        }
                    }
                }
            }
            }
            catch (Exception)
            {
                System.Diagnostics.Debugger.Break();
            }
        }

        /// <summary>
        /// Returns null for null input; otherwise returns only the connectors newly added by this
        /// call.
        /// </summary>
        public override IEnumerable<LineConnector> AddEdges(IEnumerable<Cfg_ConnBlock> connections)
        {
            if (connections == null)
            {
                return null;
            }

            List<LineConnector> lineConnectorListOut = new List<LineConnector>();
            foreach (var conn in connections)
            {
                if (conn.BlockHead != null || conn.BlockTail != null)
                {
                    var head = Global.GraphicElement.FindNode(DiagramModel, conn.BlockHead);
                    var tail = Global.GraphicElement.FindNode(DiagramModel, conn.BlockTail);

                    
                    // The earlier check passes when either end is set, but drawing needs both
                    // nodes found and distinct, so half-resolved connections are skipped.
                    if (head != null && tail != null && !head.Equals(tail))
                    {
                        bool masterCon = false, slaveMasterStrange = false;
                        try
                        {
                        // Checks head first, then tail; a node whose Tag is not a Cfg_BlockDevMini
                        // is skipped.
                        for (int i = 0; i < 2; i++)
                        {
                            Node node = i == 0 ? head : tail;
                            if (node != null && node.Tag is Cfg_BlockDevMini &&
                               ((node.Tag as Cfg_BlockDevMini).Device.Equals((Graphic as MiosGraphic).MasterDevice)))
                            {
                                masterCon = true;
                                // Set when the master was found at the tail, meaning the
                                // connection points toward the master.
                                slaveMasterStrange = i != 0;
                                break;
                            }
                        }
                        }
                        catch (Exception)
                        {
                            System.Diagnostics.Debugger.Break();
                        }

                        // Connections with no master at either end, such as slave-to-slave ones,
                        // are not drawn.
                        if (masterCon)
                        {
                            if (slaveMasterStrange)
                            {
                                // Swaps the nodes so the master is always the head. conn.SwapLine
                                // is called so the connection object is reversed along with them.
                                Node indexHead = head;
                                head = tail;
                                tail = indexHead;

                                conn.SwapLine();
                            }

                            var lineConnector = Global.GraphicElement.AddNewEdge(head, tail, conn);

                            // Records the head-to-tail tree link, creating the head's Children
                            // collection on first use.
                            if (lineConnector.HeadNode.Children == null)
                            {
                                lineConnector.HeadNode.Children = new CollectionExt();
                            }
                            lineConnector.HeadNode.Children.Add(lineConnector.TailNode);
                            lineConnector.TailNode.ParentNode = lineConnector.HeadNode;

                            lineConnector.HeadDecoratorShape = DecoratorShape.None;
                            lineConnector.TailDecoratorShape = DecoratorShape.None;
                            lineConnector.ConnectorType = ConnectorType.Orthogonal;
                            lineConnector.LabelVisibility = System.Windows.Visibility.Collapsed;

                            // Slaves whose Product is "Modbus slave" are drawn with a dark blue
                            // stroke.
                            if (((IDevice)(((lineConnector.TailNode as Node).Tag as Cfg_BlockDev).Device as IDeviceSlave)).Product == "Modbus slave")
                                lineConnector.LineStyle.Stroke = System.Windows.Media.Brushes.DarkBlue;

                            // The edge exposes three parts by index, and all are added to the
                            // diagram. ContainLine keeps the same line from being added or
                            // returned twice.
                            if (!_graphic.ContainLine(lineConnector))
                            {
                                DiagramModel.Connections.Add(lineConnector[0]);
                                DiagramModel.Connections.Add(lineConnector[1]);
                                DiagramModel.Connections.Add(lineConnector[2]);

                                _graphic.AddLine(lineConnector);
                                lineConnectorListOut.Add((LineConnector)lineConnector);
                            }
                        }
                    }
                }
            }


            return lineConnectorListOut;
        }

        protected override void LayoutRefresh()
        {
            // The order matters. Events are disabled and deletion is allowed before non-primary
            // connectors are removed, so the layout sees only the primary tree. Layout exceptions
            // are swallowed so the connectors are still restored and the flags reset.
            var layout = new HierarchicalTreeLayout(DiagramModel, DiagramView);
            DisableCollectionChangedEvents = true;
            AllowDeleteAll(true);
            RemoveLoops(DiagramModel.Connections);

            try
            {
                layout.RefreshLayout();
            }
            catch
            {
            }

            InsertLoops(DiagramModel.Connections);

            // Runs after the layout so every connector re-measures against the new node positions.
            RefreshConnections(DiagramModel.Connections);
            AllowDeleteAll(false);
            DisableCollectionChangedEvents = false;
        }

        private void RefreshConnections(CollectionExt connections)
        {
            for (var i = 0; i < connections.Count; i++)
            {                
                (connections[i] as LineConnector).InvalidateMeasure();
            }
        }
        #endregion
    }
}
