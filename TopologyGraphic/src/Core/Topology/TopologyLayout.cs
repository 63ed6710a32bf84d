/*
 * Lays out topology nodes and connectors on a Syncfusion diagram and handles dropping devices onto
 * nodes and lines. RemoveOld deletes the blocks and connections that the topology manager no
 * longer lists. AddBlocks creates a node for each block that has none, and AddEdges creates one
 * connector per connection that is not drawn yet. LayoutMainRefresh places the physical devices of
 * the largest cycle on a circle and fans their virtual or ring neighbours outward, or else lays
 * all nodes out in a zigzag row. The line drag handlers share _prevDragColor and IsDragOverLine,
 * so a drop on a highlighted line inserts devices into that connection and the node drop is
 * skipped.
 */
using IXNEREN.Share;
using Syncfusion.Windows.Diagram;
using Syncfusion.Windows.Tools.Controls;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using TopologyGraphic.Controls;
using TopologyGraphic.Enums;
using TopologyGraphic.Events;
using TopologyGraphic.Global;
using TopologyGraphic.Utility;

namespace TopologyGraphic.Core.Topology {
    public class TopologyLayout : GraphicLayout {
        /// <summary>
        /// Stroke saved when an accepted drag enters a line, restored on drag leave; null means no
        /// line is currently highlighted.
        /// </summary>
        Brush _prevDragColor = null;

        //Skupiny zarizeni urcujici do jake skupiny se muzou zarizeni prekladat pri provedeni ringu
        List<DeviceGroup> deviceGroups = new List<DeviceGroup>();

        //Polomer kruhu
        double _radius = 200;


        /// <summary>
        /// Initializes a new instance of the <see cref="TopologyLayout"/> class.
        /// </summary>
        /// <param name="diagramView">The diagram view.</param>
        public TopologyLayout(DiagramView diagramView, TopologyGraphic graphic) : base(diagramView) {
            base.Graphic = graphic;
            IsDragOverLine = false;
        }

        /// <summary>
        /// Adds the device node.
        /// </summary>
        /// <param name="deviceNode">The device node.</param>
        /// <param name="angleDeg">Angle.</param>
        Point AddDeviceNode(DeviceNodeExt deviceNode, double angleDeg) {
            // Converts degrees to radians in [0, 2π) for angles above -360: -90 becomes 270°
            // (about 4.712 rad) and 450 becomes 90° (about 1.571 rad).
            deviceNode.Azimut = angleDeg < 0 ? ((360 + angleDeg) % 360) * (Math.PI / 180) : (angleDeg % 360) * (Math.PI / 180); //prevod na rad

            // Offsetting the centre by 200 beyond the radius keeps the circle in positive
            // coordinates; with radius 200 the centre is (400, 400).
            System.Drawing.Point center = new System.Drawing.Point(Convert.ToInt32(_radius) + 200, Convert.ToInt32(_radius) + 200);
            //Souradnice na circle
            double x = (double)(_radius * Math.Cos(deviceNode.Azimut));
            double y = (double)(_radius * Math.Sin(deviceNode.Azimut));

            //Souradnice textblocku
            double xLabel = (double)((_radius + 120) * Math.Cos(deviceNode.Azimut));
            // Labels sit 120 further out horizontally but only 70 vertically, so side labels clear
            // wide nodes while top and bottom labels stay closer.
            double yLabel = (double)((_radius + 70) * Math.Sin(deviceNode.Azimut));

            //Prostaveni parametru node
            deviceNode.DeviceNode.IsLabelEditable = false;
            deviceNode.DeviceNode.PortVisibility = PortVisibility.Auto;

            // The layout pass must run first so Width and Height are valid for the centring below.
            deviceNode.DeviceNode.UpdateLayout();

            // Double.Equals treats NaN as equal to NaN, so an unsized node keeps its previous
            // offset instead of getting NaN.
            if (!deviceNode.DeviceNode.Width.Equals(Double.NaN)) {
                deviceNode.DeviceNode.OffsetX = (center.X + x - deviceNode.DeviceNode.Width / 2);
            }
            if (!deviceNode.DeviceNode.Height.Equals(Double.NaN)) {
                deviceNode.DeviceNode.OffsetY = (center.Y + y - deviceNode.DeviceNode.Height / 2);
            }

            deviceNode.LabelNode.OffsetX = center.X + xLabel - deviceNode.LabelNode.Width / 2;
            deviceNode.LabelNode.OffsetY = center.Y + yLabel - deviceNode.LabelNode.Height / 2;
            deviceNode.LabelNode.PortVisibility = PortVisibility.Auto;

            // Returns the node's centre on the circle rather than its top-left offset;
            // LayoutMainRefresh uses it as the hub for virtual nodes.
            return new Point(center.X + x, center.Y + y);
        }

        void AddBlocks(IEnumerable<Cfg_Block> blocks) {
            AddBlocks(blocks, DiagramType.MainDiagram);
        }



        /// <summary>
        /// Connections go first: each is removed from the graphic's records, then from the diagram
        /// model.
        /// </summary>
        protected override void RemoveOld() {

            //Smazani connection
            //vsech ktere uz nejsou v thisTopoMngr.Connections
            IEnumerable<Cfg_ConnBlock> connections = GraphicElement.GetAllConnections(_graphic).Except(thisTopoMngr.Connections);
            foreach (Cfg_ConnBlock connBlock in connections) {
                this.Graphic.RemoveConnection(connBlock);
            }
            // RemovingEnable is raised only around the model removal call and lowered right after
            // it.
            RemovingEnable = true;
            GraphicElement.RemoveConnection(DiagramModel, connections);
            RemovingEnable = false;

            // Removes blocks that are in the graphic but are neither inserted nor new, plus every
            // inserted unconnected block of type Cfg_BlockDevTemp, even when it is in the inserted
            // list.
            IEnumerable<Cfg_Block> removalBlocks
                = (GraphicElement.GetAllBlocks(_graphic).Except(thisTopoMngr.InsertedBlocks.Concat(thisTopoMngr.NewBlocks)).Union(
                   thisTopoMngr.InsertedUnconectedBlocks.OfType<Cfg_BlockDevTemp>()));

            foreach (Cfg_Block block in removalBlocks) {
                this.Graphic.RemoveNode(block);
            }

            GraphicElement.RemoveBlock(DiagramModel, removalBlocks);

            // The view is re-laid out only when something was actually removed.
            if (removalBlocks.Count() > 0 || connections.Count() > 0) {
                DiagramView.UpdateLayout();
            }


        }

        /// <summary>
        /// Adds the nodes to diagram model.
        /// </summary>
        /// <param name="blocks">The blocks.</param>
        /// <param name="type">The diagram type.</param>
        protected override void AddBlocks(IEnumerable<Cfg_Block> blocks, DiagramType type) {
            // Only the main diagram is supported; any other type throws with the file and line
            // taken from the stack trace.
            if (type.Equals(DiagramType.MainDiagram)) {
                foreach (Cfg_Block block in blocks) {
                    // Blocks that already have a node are skipped, so passing the same blocks
                    // again adds nothing.
                    if ((this._graphic as TopologyGraphic).FindNode(block) == null) {

                        DeviceNodeExt deviceNode = Graphic.CreateNode(block);
                        Node node = deviceNode.DeviceNode;


                        this.SetAllowDelete(node, block);

                        // Drop gets two handlers on each node: this one and Diagram_NodeDrop,
                        // which is attached below.
                        node.Drop += Diagram_DiagramDrop;
                        node.Edges.CollectionChanged += Edges_CollectionChanged;

                        // The context menu and double-click action depend on the block type; an
                        // unknown type throws before the node reaches the model or the graphic.
                        if (block is Cfg_BlockDevMini) {
                            node.ContextMenu = DiagramContextMenu.AddContextMenu(DiagramContextMenuType.TopologyFrontpanel);
                            node.PreviewMouseDoubleClick += DiagramContextMenu.AddDoubleClickMethod(DiagramContextMenuType.TopologyFrontpanel);
                        } else if (block is Cfg_BlockDevTemp || block is Cfg_BlockTopology) {
                            node.ContextMenu = DiagramContextMenu.AddContextMenu(DiagramContextMenuType.TopologyTemp);
                            node.PreviewMouseDoubleClick += DiagramContextMenu.AddDoubleClickMethod(DiagramContextMenuType.TopologyTemp);
                        } else if (block is Cfg_BlockRing) {
                            node.ContextMenu = DiagramContextMenu.AddContextMenu(DiagramContextMenuType.CategoryRing);
                            node.PreviewMouseDoubleClick += DiagramContextMenu.AddDoubleClickMethod(DiagramContextMenuType.CategoryRing);
                        } else {
                            throw new NotImplementedException("Neni prirazena akce pri dvojkliku nebo vyvolani kontextove nabidky.");
                        }

                        node.DragEnter += Diagram_NodeDragEnter;
                        node.DragOver += Diagram_NodeDragOver;
                        node.DragLeave += Diagram_NodeDragLeave;
                        node.Drop += Diagram_NodeDrop;
                        node.Loaded += node_Loaded;

                        // The node is added to the diagram model first and then registered with
                        // the graphic.
                        this.DiagramModel.Nodes.Add(node);

                        this.Graphic.AddNode(deviceNode);
                    }
                }
            } else {
                throw new NotImplementedException("File: " + new StackTrace(true).GetFrame(0).GetFileName()
                    + "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber());
            }
        }

        protected override Node CreateNode(Cfg_Block block) {
            return this.Graphic.CreateNode(block).DeviceNode;
        }

        protected override void Diagram_NodeDrop(object sender, DragEventArgs e) {

            // While a line is highlighted as a drop target, the node drop is skipped so Line_Drop
            // alone handles the drop.
            if (!e.Handled && !this.IsDragOverLine) {
                base.Diagram_NodeDrop(sender, e);
            }
        }

        /// <summary>
        /// Refresh layout in MainDiagram.
        /// </summary>
        void LayoutMainRefresh() {
            // The cycle may come back closed, for example A, B, C, A; the repeated end is dropped
            // to give A, B, C so no device is placed twice.
            List<INode> list = this.Graphic.Graph.DFS.MaxCircle();

            if ((list.Count() > 1) && list.First().Equals(list.Last())) {
                list.Remove(list.Last());
            }

            // The circular layout is used only for a Cfg_TopologyMiddle whose RingID is not -1.
            if (Graphic.Topology is Cfg_TopologyMiddle && (Graphic.Topology as Cfg_TopologyMiddle).RingID != -1) {
                // Only physical devices take a slot on the circle; virtual and ring nodes are
                // placed around them later.
                IEnumerable<DeviceNodeExt> deviceList = list.OfType<DeviceNodeExt>().Where(x => x.DeviceNode.Tag is Cfg_BlockPhyDev); //zajisti ze tam budou ty co to zajimaji
                if (deviceList.Count() > 0) {
                    // Integer division: with 7 devices the step is 51°, so the last device sits at
                    // 306° and the gap before the first device is 54°.
                    int step = 360 / deviceList.Count();
                    int angle = 0;

                    // The radius grows 35 per device above three, with a minimum of 200: 3 devices
                    // give 200, 6 give 305, and 2 would give 165, which is raised to 200.
                    _radius = 200 + ((deviceList.Count() - 3) * 35);
                    _radius = _radius < 200 ? 200 : _radius;


                    foreach (DeviceNodeExt devNode in deviceList) {
                        Point nPt = AddDeviceNode(devNode, angle);
                        IEnumerable<DeviceNodeExt> virtualList = devNode.Neighbors.OfType<DeviceNodeExt>()
                            .Where(x => x.DeviceNode.Tag is Cfg_BlockVirtualDev || x.DeviceNode.Tag is Cfg_BlockRing);
                        if (virtualList.Count() > 0) {
                            // Splits a half circle evenly: 2 virtual nodes get sub = 60 and are
                            // placed at angle+60 and angle+120. The radius passed in is half the
                            // device node's actual width.
                            int sub = 180 / (virtualList.Count() + 1);
                            for (int i2 = 0; i2 < virtualList.Count(); i2++) {
                                AddVirtualNode(virtualList.ElementAt(i2), (sub * (i2 + 1)) + angle, nPt,
                                Convert.ToInt32(devNode.DeviceNode.ActualWidth / 2));
                            }
                        }
                        angle += step;
                    }
                }
            } else {
                // Fallback row layout for every graph node: x starts at 20 and grows by 220, y
                // alternates 20/150, so the third node lands at (460, 20).
                int x_ = 20;
                int cnt = 0;

                foreach (DeviceNodeExt device in Graphic.Graph.Nodes) {
                    // Forces a layout pass when the actual size is still NaN.
                    if (Double.IsNaN(device.DeviceNode.ActualHeight) || Double.IsNaN(device.DeviceNode.ActualWidth)) {
                        device.DeviceNode.UpdateLayout();
                    }

                    device.DeviceNode.OffsetX = x_;
                    device.DeviceNode.OffsetY = (cnt++ % 2 == 0 ? 20 : 150);

                    x_ += 220;
                }
            }
        }





        /// <summary>
        /// Adds the virtual node.
        /// </summary>
        /// <param name="deviceNode">The device node.</param>
        /// <param name="angleDeg">The angle deg.</param>
        /// <param name="referencePoint">The reference point.</param>
        /// <param name="radius">Radius.</param>
        Point AddVirtualNode(DeviceNodeExt deviceNode, int angleDeg, Point referencePoint, int radius) {

            // The layout pass must run first so the Width read on the next line is valid.
            deviceNode.DeviceNode.UpdateLayout();

            // The distance equals half the parent's width plus half this node's width plus a 50
            // gap: a parent 100 wide (50 passed in) and a node 60 wide give 50 + 30 + 50 = 130.
            radius += Convert.ToInt32(deviceNode.DeviceNode.Width / 2) + 50;

            deviceNode.Azimut = angleDeg < 0 ? ((360 + angleDeg) % 360) * (Math.PI / 180) : (angleDeg % 360) * (Math.PI / 180);

            // Subtracts a fixed radian offset, which rotates every virtual node by the same amount
            // relative to its requested angle.
            deviceNode.Azimut -= 1.5607963267948965;

            //Souradnice na circle
            double x = (double)(radius * Math.Cos(deviceNode.Azimut));
            double y = (double)(radius * Math.Sin(deviceNode.Azimut));


            //Prostaveni parametru node
            deviceNode.DeviceNode.IsLabelEditable = false;
            deviceNode.DeviceNode.PortVisibility = PortVisibility.Auto;

            if (!deviceNode.DeviceNode.Width.Equals(Double.NaN)) {
                deviceNode.DeviceNode.OffsetX = (referencePoint.X + x - deviceNode.DeviceNode.Width / 2);
            }
            if (!deviceNode.DeviceNode.Height.Equals(Double.NaN)) {
                deviceNode.DeviceNode.OffsetY = (referencePoint.Y + y - deviceNode.DeviceNode.Height / 2);
            }
            // Unlike AddDeviceNode, the returned point is relative to the hub device, not to the
            // circle centre.
            return new Point(referencePoint.X + x, referencePoint.Y + y);
        }


        protected override void LayoutRefresh() {
            LayoutMainRefresh();
        }

        /// <summary>
        /// Returns null for null input; otherwise returns only the connectors that were newly
        /// hooked up and added.
        /// </summary>
        public override IEnumerable<LineConnector> AddEdges(IEnumerable<Cfg_ConnBlock> connections) {
            if (connections == null) {
                return null;
            }

            List<LineConnector> outputCollections = new List<LineConnector>();

            foreach (Cfg_ConnBlock cfgConn in connections) {
                // Connections missing an end block, or whose blocks have no node yet, are skipped.
                if (cfgConn.BlockHead != null && cfgConn.BlockTail != null) {
                    Node source = this.Graphic.FindNode(cfgConn.BlockHead);
                    Node target = this.Graphic.FindNode(cfgConn.BlockTail);

                    if (source == null || target == null) {
                        continue;
                    }

                    // A line between the same nodes and ports is not drawn twice.
                    if (_graphic.ContainLine(source, target, cfgConn.PortHead, cfgConn.PortTail)) {
                        continue;
                    }

                    ExtSyncfusion.IxnerenLineConnector lineConnector = null;

                    // b is read before CreateWireConnection runs; if a wire connection already
                    // existed for cfgConn, the connector is only restyled and is not hooked up,
                    // added or returned again.
                    bool b = this.Graphic.FindWireConnection(cfgConn) != null;
                    lineConnector = Graphic.CreateWireConnection(cfgConn);
                    SetAllowDelete(lineConnector, cfgConn);

                    #region setFormat
                    // With port labels collapsed the line has no arrowheads and keeps its colour;
                    // otherwise both ends get arrows, and the line and both decorators get one
                    // fixed brush.
                    if (cfgConn.LabelPortVisibility == Visibility.Collapsed) {
                        lineConnector.HeadDecoratorShape = DecoratorShape.None;
                        lineConnector.TailDecoratorShape = DecoratorShape.None;
                    } else {
                        lineConnector.HeadDecoratorShape = DecoratorShape.Arrow;
                        lineConnector.TailDecoratorShape = DecoratorShape.Arrow;

                        Brush color = new SolidColorBrush(Color.FromRgb(237, 103, 26));

                        lineConnector.HeadDecoratorStyle.Stroke =
                        lineConnector.HeadDecoratorStyle.Fill =
                        lineConnector.TailDecoratorStyle.Stroke =
                        lineConnector.TailDecoratorStyle.Fill =
                        lineConnector.LineStyle.Stroke = color;
                    }
                    #endregion
                    lineConnector.ConnectorType = ConnectorType.Straight;

                    //nastaveni eventu pokud neni pridana
                    if (!b) {
                        lineConnector.DragEnter += Line_DragEnter;
                        // DragOver reuses Line_DragEnter, which saves the original colour only on
                        // the DragEnter event, so repeated DragOver calls cannot overwrite the
                        // saved stroke with red.
                        lineConnector.DragOver += Line_DragEnter;
                        lineConnector.DragLeave += Line_DragLeave;
                        lineConnector.Drop += Line_Drop;

                        // The three parts exposed by the connector's indexer, 0 to 2, are each
                        // added to the model.
                        this.DiagramModel.Connections.Add(lineConnector[0]);
                        this.DiagramModel.Connections.Add(lineConnector[1]);
                        this.DiagramModel.Connections.Add(lineConnector[2]);
                        HookEventHandlerForParalelLines(lineConnector);


                        _graphic.AddLine(lineConnector);
                        outputCollections.Add(lineConnector);
                    }
                }
            }
            return outputCollections;
        }

        private void Line_Drop(object sender, DragEventArgs e) {
            // Acts only on move drops. Each dragged device that maps to a Cfg_BlockDevMini is
            // inserted into the connection stored in the line's Tag.
            if (!e.Handled && e.AllowedEffects.HasFlag(DragDropEffects.Move)) {
                ExtSyncfusion.IxnerenLineConnector lineConnector = (ExtSyncfusion.IxnerenLineConnector)sender;

                ObservableCollection<object> data = (ObservableCollection<object>)e.Data.GetData(typeof(ObservableCollection<object>));
                foreach (object dev in data.OfType<object>()) {
                    ShareIxneren.Interfaces.IDevice device = (dev as OtherTreeViewItemModel<ShareIxneren.Interfaces.IDevice>).Value != null ?
                        (dev as OtherTreeViewItemModel<ShareIxneren.Interfaces.IDevice>).Value : null;
                    if (device != null) {
                        Cfg_BlockDevMini block = Model.Instance.GetBlockDevMini(device);

                        if (block != null) {
                            thisTopoMngr.InsertBlock(block, (Cfg_ConnBlock)lineConnector.Tag);
                        }
                    }
                }
                // The diagram is refreshed once, after all insertions, and the event is marked
                // handled so it does not bubble further.
                this.DiagramRefresh();
                e.Handled = true;
            }
        }

        private void Line_DragLeave(object sender, DragEventArgs e) {
            // Acts only while a highlight is active; it restores the line and decorator strokes
            // and clears IsDragOverLine.
            if (_prevDragColor != null) {
                ExtSyncfusion.IxnerenLineConnector lineConnector = (ExtSyncfusion.IxnerenLineConnector)sender;

                if (lineConnector == null) {
                    return;
                }

                lineConnector.LineStyle.Stroke =
                    lineConnector.HeadDecoratorStyle.Stroke =
                    lineConnector.TailDecoratorStyle.Stroke = _prevDragColor;

                _prevDragColor = null;
                this.IsDragOverLine = false;
            }
        }


        private void Line_DragEnter(object sender, DragEventArgs e) {
            if (!e.Handled) {
                // The default is to refuse the drop, and a sender that is not a line connector
                // throws.
                e.Effects = DragDropEffects.None;
                if (!(sender is ExtSyncfusion.IxnerenLineConnector)) {
                    throw new Exception("Unexpected input value.");
                }

                ExtSyncfusion.IxnerenLineConnector lineConnector = (ExtSyncfusion.IxnerenLineConnector)sender;

                if (lineConnector == null) {
                    return;
                }

                if (e.Data.GetDataPresent(typeof(ObservableCollection<object>))) {
                    ObservableCollection<object> dataColl = (ObservableCollection<object>)e.Data.GetData(typeof(ObservableCollection<object>));
                    bool? res = null;
                    // res becomes true only if every item is an SFP tree node; any other item sets
                    // it to false and stops the loop. An empty collection leaves res null, so the
                    // drop is refused. For example, [SFP, SFP] is accepted and [SFP, other] is
                    // refused.
                    foreach (object x in dataColl.OfType<object>()) {
                        OtherTreeViewItemModel<ShareIxneren.Interfaces.IDevice> treeNode = x as OtherTreeViewItemModel<ShareIxneren.Interfaces.IDevice>;
                        if (treeNode != null && treeNode.Value.ProductType == ShareIxneren.Devices.ProductType.SFP) {
                            res = true;
                        } else {
                            res = false;
                            break;
                        }
                    }
                    if (res == true) {
                        if (e.RoutedEvent == UIElement.DragEnterEvent) {
                            _prevDragColor = lineConnector.LineStyle.Stroke;
                        }
                        lineConnector.LineStyle.Stroke =
                            lineConnector.HeadDecoratorStyle.Stroke =
                            lineConnector.TailDecoratorStyle.Stroke = Brushes.Red;
                        this.IsDragOverLine = true;
                        e.Effects = DragDropEffects.Move;
                    }
                }
                // The event is marked handled even when the drop is refused.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Sets the line link status.
        /// </summary>
        /// <param name="lineConnector">The source.</param>
        /// <param name="status">LinkUp/LinkDown.</param>
        public static void SetLineLinkStatus(ExtSyncfusion.IxnerenLineConnector lineConnector, LinkStatus? status) {

            // Compares against the shared Brushes.Transparent instance, so hidden lines keep their
            // look.
            if (lineConnector.LineStyle.Stroke == Brushes.Transparent) {
                return; //nezobrazovat
            }

            // A null status, or a value with no case below, leaves the line purple.
            Brush color = Brushes.Purple;

            if (status != null) {
                switch (status) {
                    case LinkStatus.LinkUp: {
                            color = Brushes.DarkGreen;
                            break;
                        }
                    case LinkStatus.LinkDown: {
                            color = Brushes.DarkRed;
                            break;
                        }
                    case LinkStatus.Unknown: {
                            color = Brushes.DimGray;
                            break;
                        }
                    default: {
                            color = Brushes.Purple;
                            break;
                        }
                }
            }

            lineConnector.LineStyle.Stroke =
                lineConnector.HeadDecoratorStyle.Stroke =
                lineConnector.HeadDecoratorStyle.Fill =
                lineConnector.TailDecoratorStyle.Stroke =
                lineConnector.TailDecoratorStyle.Fill = color;
        }

        #region @Properties@
        /// <summary>
        /// Gets the graphic node.
        /// </summary>
        /// <value>The graphic node.</value>
        public new TopologyGraphic Graphic {
            get {
                // Hides the base property with a typed view; the cast throws if _graphic holds
                // another type.
                return (TopologyGraphic)this._graphic;
            }
        }

        /// <summary>
        /// Gets or sets the device groups.
        /// </summary>
        /// <value>The device groups.</value>
        public List<DeviceGroup> DeviceGroups {
            get { return deviceGroups; }
            set { deviceGroups = value; }
        }


        public bool IsDragOverLine { get; set; }

        /// <summary>
        /// Reads through the current topology on every access, so it follows a change of
        /// Graphic.Topology.
        /// </summary>
        public TopologyManager thisTopoMngr {
            get {
                return Graphic.Topology.TopologyManager;
            }
        }
        #endregion
    }
}
