/*
 * Lays out one device's front panel and its neighbouring devices on a Syncfusion diagram.
 * AddBlocks adds neighbour nodes, and for the front-panel block AddDevice loads a device template
 * from settings, adds the panel's nodes and makes the panel node the layout root. AddEdges then
 * links neighbours to port nodes, or to the panel when no port matches. LayoutRefresh clusters
 * port nodes into temporary groups, turns them into virtual rectangles above and below the panel
 * and refreshes them. Positioning, quadrant tests, centring and port-change handling all read
 * LayoutRoot, and AddDevice sets it only while it is still null.
 */
using Syncfusion.Windows.Diagram;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using TopologyGraphic.Controls;
using TopologyGraphic.ExtSyncfusion;
using TopologyGraphic.Utility;
using TopologyGraphic.Global;
using TopologyGraphic.Enums;
using TopologyGraphic.Core.Device.Items;
using ShareIxneren.Interfaces;

namespace TopologyGraphic.Core.Device.Layout
{
    public class DeviceLayout : GraphicLayout
    {
        /// <summary>
        /// Holds the tooltip a node had before node_MouseEnter replaced it, so node_MouseLeave can
        /// put it back; one field serves every node, so this relies on each enter being followed by
        /// its leave.
        /// </summary>
        private object oldToolTip = string.Empty;

        public DeviceLayout(DiagramView diagramView, DeviceGraphic device)
            : base(diagramView)
        {
            // The DeviceGraphic property later reads _graphic back as this type.
            this.Graphic = device;

            // A delegate made from base.Diagram_DiagramDrop targets the base implementation, so
            // removing it before adding the override leaves only the override handling drops.
            DiagramView.Drop -= base.Diagram_DiagramDrop;
            DiagramView.Drop += Diagram_DiagramDrop;
        }

        /// <summary>
        /// Wraps each port node in its own Group sized to the node, enlarges each group to 150%
        /// about its centre, merges overlapping groups, drops the emptied ones and adds the rest to
        /// the diagram model. The groups stay in DiagramModel.Nodes until GetVirtualRectangles
        /// removes them.
        /// </summary>
        private List<Group> GetGroups(IList allPorts)
        {
            List<Group> groups = new List<Group>();
            foreach (Node portNode in allPorts.OfType<Node>())
            {
                Group group = new Group();
                // The node is laid out first so ActualWidth and ActualHeight hold measured sizes
                // when copied into the group.
                portNode.UpdateLayout();
                group.AddChild(portNode);
                group.OffsetX = portNode.OffsetX;
                group.OffsetY = portNode.OffsetY;
                group.Width = portNode.ActualWidth;
                group.Height = portNode.ActualHeight;
                groups.Add(group);
            }

            //increasing size of the groups to 150%
            foreach (Group group in groups)
            {
                group.UpdateLayout();
                group.InvalidateArrange();
                group.InvalidateMeasure();
                group.InvalidateVisual();

                // Moving a quarter of the size back and then scaling by 1.5 keeps the centre: X
                // 100 and width 40 become X 90 and width 60, and the centre stays at 120.
                group.OffsetX -= group.Width / 4;
                group.OffsetY -= group.Height / 4;
                group.Width *= 1.5;
                group.Height *= 1.5;
            }

            //merge overlapped groups
            foreach (Group group in groups)
            {
                // Each group pulls in the nodes of every group that OverlapObject reports
                // overlapping it. Because the groups were enlarged first, ports that are close but
                // not touching also merge, and a group whose nodes were taken ends up empty.
                foreach (Group group1 in OverlapObject.IsOverlap(groups, group).overlappedList.OfType<Group>())
                {
                    // The children are copied first because RemoveChild changes the collection
                    // being iterated.
                    foreach (Node node in group1.NodeChildren.OfType<Node>().ToList())
                    {
                        group.AddChild(node);
                        group1.RemoveChild(node);
                    }
                }
            }
            //remove empty
            foreach (Group group in groups.ToList())
            {
                if (group.NodeChildren.Count == 0)
                {
                    groups.Remove(group);
                }
            }
            //set foreground color and add to the diagram model
            foreach (Group group in groups)
            {
                group.Foreground = Brushes.Azure;
                DiagramModel.Nodes.Add(group);
                group.UpdateLayout();
            }
            return groups;
        }

        /// <summary>
        /// Splits the groups by whether their centre is above or below the layout root's centre,
        /// and builds one 1024-high VirtualGroup per group that is as wide as the group and takes
        /// its nodes as parents. Top rectangles sit above the panel and bottom ones below it. Each
        /// rectangle is then widened to share the free space with its neighbours. Finally the
        /// temporary groups are emptied and removed from the model.
        /// </summary>
        private VirtualGroupCollection GetVirtualRectangles(DiagramModel diagramModel, List<Group> groupList)
        {
            List<IShape> topList = GetNodesFromQuadrant(diagramModel, groupList, Quadrant.Top);
            List<IShape> botList = GetNodesFromQuadrant(diagramModel, groupList, Quadrant.Bottom);

            VirtualGroupCollection virtualGroups = new VirtualGroupCollection();

            // Pass 0 builds the top row and pass 1 the bottom row; curVirtualGroups is new each
            // pass, so rectangles are only adjusted against others on the same side.
            for (int i = 0; i < 2; i++)
            {
                VirtualGroupCollection curVirtualGroups = new VirtualGroupCollection();
                switch (i)
                {
                    case 0:
                        foreach (Group groupPort in topList.OfType<Group>())
                        {
                            VirtualGroup top = new VirtualGroup(DiagramModel, DiagramView, AlignmentY.Top);
                            top.Height = 1024;
                            top.Width = groupPort.Width;
                            top.X = groupPort.OffsetX;
                            // The rectangle's bottom edge lies HorizontalSpacing above the panel;
                            // with the panel at Y 500 and spacing 20, Y = 500 - 1044 = -544.
                            top.Y = diagramModel.LayoutRoot.OffsetY - (top.Height + diagramModel.HorizontalSpacing);
                            top.AddRangeParent(groupPort.NodeChildren.OfType<Node>());
                            curVirtualGroups.Add(top);
                        }
                        break;
                    case 1:
                        foreach (Group groupPort in botList.OfType<Group>())
                        {
                            VirtualGroup bot = new VirtualGroup(DiagramModel, DiagramView, AlignmentY.Bottom);
                            bot.Height = 1024;
                            bot.Width = groupPort.Width;
                            bot.X = groupPort.OffsetX;
                            // The rectangle starts HorizontalSpacing below the panel's bottom
                            // edge.
                            bot.Y = diagramModel.LayoutRoot.OffsetY + diagramModel.LayoutRoot.ActualHeight + diagramModel.HorizontalSpacing;
                            bot.AddRangeParent(groupPort.NodeChildren.OfType<Node>());
                            curVirtualGroups.Add(bot);
                        }
                        break;
                }

                foreach (VirtualGroup virtualGroup in curVirtualGroups)
                {
                    double gap;
                    // With no neighbour to the left, this is the leftmost rectangle; it stretches
                    // to SpaceBetweenSubTrees left of the panel's left edge while keeping its
                    // right edge. For example X 300, panel X 100 and space 50 give sum 250, so X
                    // becomes 50 and the width grows by 250.
                    VirtualGroup virtualGroup1 = curVirtualGroups.GetNearestLeft(virtualGroup, out gap);
                    if (virtualGroup1 == null)
                    {
                        double sum = (virtualGroup.X - diagramModel.LayoutRoot.OffsetX) + diagramModel.SpaceBetweenSubTrees;
                        virtualGroup.X -= sum;
                        virtualGroup.Width += sum;
                    }
                    else
                    {
                        // Any gap beyond VerticalSpacing is split between the two: with gap 100
                        // and spacing 20, dif is 40, so this rectangle's left edge moves 40 left
                        // and the neighbour's right edge moves 40 right, while the neighbour's X
                        // stays put.
                        if (gap > diagramModel.VerticalSpacing)
                        {
                            double dif = (gap - diagramModel.VerticalSpacing) / 2;
                            virtualGroup.X -= dif;
                            virtualGroup.Width += dif;
                            virtualGroup1.Width += dif;
                        }
                    }

                    // The rightmost rectangle stretches to SpaceBetweenSubTrees past the panel's
                    // right edge; a negative sum is ignored, so it never shrinks.
                    virtualGroup1 = curVirtualGroups.GetNearestRight(virtualGroup, out gap);
                    if (virtualGroup1 == null)
                    {
                        double sum = (diagramModel.LayoutRoot.OffsetX + diagramModel.LayoutRoot.ActualWidth - (virtualGroup.X + virtualGroup.Width)) + diagramModel.SpaceBetweenSubTrees;
                        virtualGroup.Width += sum > 0 ? sum : 0;
                    }
                }
                virtualGroups.AddRange(curVirtualGroups);
            }

            // The children are copied to lst and detached before each temporary group is removed
            // from DiagramModel.Nodes, undoing what GetGroups added.
            foreach (Group group in groupList)
            {
                List<Node> lst = new List<Node>();
                lst.AddRange(group.NodeChildren.OfType<Node>());
                foreach (Node node in lst)
                {
                    group.RemoveChild(node);
                }
                DiagramModel.Nodes.Remove(group);
            }
            return virtualGroups;
        }

        /// <summary>
        /// If the root has not loaded yet, centring is deferred to its Loaded event so ActualWidth
        /// and ActualHeight are real; if it has loaded, the handler is detached instead. A null or
        /// non-FrameworkElement LayoutRoot throws here and goes through the catch block.
        /// </summary>
        protected override void CreateGraph()
        {
            try
            {
                base.CreateGraph();
                if (!(LayoutRoot as FrameworkElement).IsLoaded)
                {
                    (LayoutRoot as FrameworkElement).Loaded += BringViewIntoCenter;
                }
                else
                {
                    (LayoutRoot as FrameworkElement).Loaded -= BringViewIntoCenter;
                }
            }
            catch (Exception ex)
            {
                // When a debugger is attached, execution stops here before the exception is
                // rethrown.
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                throw ex;
            }
        }

        /// <summary>
        /// GetGroups must run before GetVirtualRectangles, because it adds the temporary groups
        /// that the second step consumes and removes.
        /// </summary>
        protected override void LayoutRefresh()
        {
            List<Group> groups = GetGroups(DeviceGraphic.GetNodePorts());
            var vr = GetVirtualRectangles(DiagramModel, groups);
            vr.RefreshAll();
        }

        /// <summary>
        /// Accepts only the main diagram. Blocks that already have a node are skipped, so repeated
        /// calls add nothing twice. Multi blocks get the Ixneren or the base neighbour menu
        /// depending on their device's interface, Mini blocks get the Ixneren one, and a
        /// front-panel block loads the device panel instead of adding its node. Any other block
        /// type throws.
        /// </summary>
        protected override void AddBlocks(IEnumerable<Cfg_Block> blocks, DiagramType type)
        {
            if (!type.Equals(DiagramType.MainDiagram))
            {
                // The message reports this method's source file and line, taken from the current
                // stack frame.
                throw new NotImplementedException("File: "
                    + new StackTrace(true).GetFrame(0).GetFileName()
                    + "\r\nLine: "
                    + new StackTrace(true).GetFrame(0).GetFileLineNumber());
            }

            foreach (var block in blocks)
            {
                // FindNode locates a node already holding this block, which lets callers pass the
                // same blocks again.
                if (GraphicElement.FindNode(DiagramModel, block) != null) //node already included
                {
                    continue;
                }

                // The node is created before the type checks, so a front-panel block also gets a
                // node here, but it is never added.
                Node node = CreateNode(block);

                #region context menu
                if (block is Cfg_BlockDevMulti)
                {
                    if ((block as Cfg_BlockDevMulti).Device is IDeviceIxneren)
                    {
                        node.ContextMenu = DiagramContextMenuType.DeviceNeighborDetailIxneren.AddContextMenu();
                        node.PreviewMouseDoubleClick += DiagramContextMenuType.DeviceNeighborDetailIxneren.AddDoubleClickMethod();
                    }
                    else
                    {
                        node.ContextMenu = DiagramContextMenuType.DeviceNeighborDetailBase.AddContextMenu();
                        node.PreviewMouseDoubleClick += DiagramContextMenuType.DeviceNeighborDetailBase.AddDoubleClickMethod();
                    }
                }
                else if (block is Cfg_BlockDevMini)
                {
                    node.ContextMenu = DiagramContextMenuType.DeviceNeighborDetailIxneren.AddContextMenu();
                    node.PreviewMouseDoubleClick += DiagramContextMenuType.DeviceNeighborDetailIxneren.AddDoubleClickMethod();
                }
                else if (block is Cfg_BlockDevFront)
                {
                    // continue skips the two Add calls below, because AddDevice adds the panel's
                    // own nodes.
                    AddDevice((block as Cfg_BlockDevFront).Device);
                    continue;
                }
                else
                {
                    // A block type with no double-click or context-menu action assigned is
                    // rejected.
                    throw new NotImplementedException("Neni prirazena akce pri dvojkliku nebo vyvolani kontextove nabidky.");
                }
                #endregion context menu
                // The node goes into both the diagram model and Graphic; AddNeighborNode later
                // finds it in Graphic.Nodes by its Tag.
                DiagramModel.Nodes.Add(node);
                Graphic.AddNode(node);
            }
        }

        /// <summary>
        /// Runs only while no layout root exists. It looks up the device template string by
        /// device.Product in the DevicesTemplates setting, falling back to "Unknown". It then
        /// deserializes the template, copies its front panel, ports, connectors and LEDs onto this
        /// DeviceGraphic, and creates and adds all their nodes. Any failure is rethrown as a new
        /// exception that carries only the original message.
        /// </summary>
        private void AddDevice(IDevice device)
        {
            if (DiagramModel.LayoutRoot == null)
            {
                try
                {
                    string deviceTemplateString = (string)Properties.Settings.Default.DevicesTemplates.GetObject(device.Product);
                    // When no template exists for the product, the generic "Unknown" template is
                    // used.
                    if (deviceTemplateString == null) deviceTemplateString = (string)Properties.Settings.Default.DevicesTemplates.GetObject("Unknown");
                    DeviceGraphic deviceFrontpanel;
                    deviceFrontpanel = DeviceGraphic.LoadXmlString(deviceTemplateString);

                    this.DeviceGraphic.Frontpanel = deviceFrontpanel.Frontpanel;
                    this.DeviceGraphic.Ports = deviceFrontpanel.Ports;
                    this.DeviceGraphic.Connectors = deviceFrontpanel.Connectors;
                    this.DeviceGraphic.LEDS = deviceFrontpanel.LEDS;
                    this.DeviceGraphic.Dev = device;


                    foreach (Node node in this.DeviceGraphic.CreateNodesAll())
                    {
                        DiagramModel.Nodes.Add(node);
                        // Hover handlers are attached only in editable mode, where they show each
                        // node's position relative to the panel.
                        if (this.DeviceGraphic.IsEditable)
                        {
                            node.MouseEnter += node_MouseEnter;
                            node.MouseLeave += node_MouseLeave;
                        }
                    }

                    // From here on LayoutRoot is set, so later AddDevice calls do nothing, and
                    // quadrant, spacing and centring calculations measure against this panel node.
                    DiagramModel.LayoutRoot = this.DeviceGraphic.GetNodeFrontpanel();

                    #region context menu
                    this.DeviceGraphic.GetNodeFrontpanel().ContextMenu = DiagramContextMenuType.DeviceDetail.AddContextMenu();
                    this.DeviceGraphic.GetNodeFrontpanel().PreviewMouseDoubleClick += DiagramContextMenuType.DeviceDetail.AddDoubleClickMethod();
                    // Single throws unless BlocksAll holds exactly one front-panel block; that
                    // error is caught and rewrapped below. conn_PortChanged compares port-change
                    // events against this Tag.
                    this.DeviceGraphic.GetNodeFrontpanel().Tag = thisTopoMngr.BlocksAll.Single(x => x is Cfg_BlockDevFront);
                    #endregion context menu
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message + "\nDevice frontpanel could not found!");
                }
            }
        }

        /// <summary>
        /// Applies the block's delete permission to the node before it is returned.
        /// </summary>
        protected override Node CreateNode(Cfg_Block block)
        {
            Node node = GraphicElement.CreateNode(block);
            SetAllowDelete(node, block);
            return node;
        }

        private void node_MouseLeave(object sender, MouseEventArgs e)
        {
            if (sender is Node)
            {
                (sender as Node).ToolTip = oldToolTip;
            }
        }

        /// <summary>
        /// The tooltip shows the label and the offset from the panel, rounded: a node at (130.6,
        /// 80.2) on a panel at (100, 50) shows X: 31 and Y: 30.
        /// </summary>
        private void node_MouseEnter(object sender, MouseEventArgs e)
        {
            if (sender is Node)
            {
                Node node = (Node)sender;
                Node frontpanelNode = DeviceGraphic.GetNodeFrontpanel();
                double x = node.OffsetX - frontpanelNode.OffsetX;
                double y = node.OffsetY - frontpanelNode.OffsetY;
                // The previous tooltip is saved before being replaced so node_MouseLeave can
                // restore it.
                oldToolTip = node.ToolTip;
                node.ToolTip = new System.Windows.Controls.ToolTip();
                (node.ToolTip as System.Windows.Controls.ToolTip).Content = string.
                    Format("{0}\r\nX: {1}\r\nY: {2}", node.Label, Math.Round(x, 0), Math.Round(y, 0));
            }
        }

        /// <summary>
        /// Returns null for null input and skips connections with neither end. Each end is resolved
        /// to a diagram node; a missing end, or one tagged with the front-panel block, is replaced
        /// by the device's port node for that connection's port, or by the panel node when no port
        /// matches. A line is drawn only when one end is a multi-neighbour block and the other was
        /// replaced in this way. The result lists only the lines newly created.
        /// </summary>
        public override IEnumerable<LineConnector> AddEdges(IEnumerable<Cfg_ConnBlock> connections)
        {
            if (connections == null)
            {
                return null;
            }

            List<LineConnector> ret = new List<LineConnector>();
            foreach (var connection in connections)
            {
                if (connection.BlockHead == null
                    && connection.BlockTail == null)
                {
                    continue;
                }

                Node blockHead = GraphicElement.FindNode(DiagramModel, connection.BlockHead);
                // portHead is the node for BlockTail, the tail side of the connection.
                Node portHead = GraphicElement.FindNode(DiagramModel, connection.BlockTail);

                bool needNewHeadAndWithFrontpanel = false;
                bool IsTail = false;
                bool needSwap = false;

                // Either end holding a multi-neighbour block marks the connection as one between
                // the device and a neighbour.
                if ((blockHead != null && blockHead.Tag is Cfg_BlockDevMulti)
                    || (portHead != null && portHead.Tag is Cfg_BlockDevMulti))//potrebujeme nalezt nove okraje
                {
                    needNewHeadAndWithFrontpanel = true;
                }

                // The tail is only examined when the head was not replaced, so IsTail stays false
                // whenever the head side was replaced.
                if (blockHead == null || blockHead.Tag is Cfg_BlockDevFront)
                {
                    blockHead = DeviceGraphic.GetNodePort(connection.PortHead);
                    if (blockHead == null)
                    {
                        blockHead = DeviceGraphic.GetNodeFrontpanel();
                    }
                    needSwap = true;
                }
                else if (portHead == null || portHead.Tag is Cfg_BlockDevFront)
                {
                    portHead = DeviceGraphic.GetNodePort(connection.PortTail);
                    if (portHead == null)
                    {
                        portHead = DeviceGraphic.GetNodeFrontpanel();
                    }
                    needSwap = true;
                    IsTail = true;
                }

                #region device and neighbor port change
                if (needNewHeadAndWithFrontpanel && needSwap && blockHead != null && portHead != null)
                {
                    // When the tail was the device side, the nodes and the connection's ends are
                    // swapped so that blockHead is the device side and portHead the neighbour
                    // side.
                    if (IsTail)
                    {
                        Node bckup = blockHead;
                        blockHead = portHead;
                        portHead = bckup;
                        connection.SwapLine();
                    }
                    // The neighbour's port name comes from the NeighborNode content, and PortTail
                    // is bound two-way to the neighbour block's DevicePort so that a change on
                    // either side reaches the other.
                    string head = ((portHead.Content as Items.NeighborNode).Port); //zjističuji, z jakého sousedního portu vede tato linka
                    //add binding
                    BindingOperations.SetBinding(connection, Cfg_ConnBlock.PortTailProperty,
                        new Binding("DevicePort") { Source = portHead.Tag, Mode = BindingMode.TwoWay });

                    // ContainLine stops a second line being drawn between the same pair of nodes.
                    if (!_graphic.ContainLine(blockHead, portHead, null, null))
                    {
                        if (!String.IsNullOrEmpty(head) && head != (string)Items.NeighborNode.PortProperty.DefaultMetadata.DefaultValue) //pokud není port prázdný nebo Unknown (který je tam defaultně) přiřadím ho
                        {
                            connection.PortTail = head;
                        }

                        // The returned connector has three parts, indexed 0 to 2, and all three
                        // are added to the model. The head node records the tail as a child,
                        // creating the Children collection if it does not yet exist, and the tail
                        // records the head as its parent.
                        IxnerenLineConnector line = GraphicElement.AddNewEdge(blockHead, portHead, connection);
                        SetAllowDelete(line, connection);
                        if (line.HeadNode.Children == null)
                        {
                            line.HeadNode.Children = new CollectionExt();
                        }
                        line.HeadNode.Children.Add(line.TailNode);
                        line.TailNode.ParentNode = line.HeadNode;
                        line.HeadDecoratorShape = DecoratorShape.None;
                        line.TailDecoratorShape = DecoratorShape.None;
                        line.ConnectorType = ConnectorType.Orthogonal;
                        line.LabelVisibility = Visibility.Collapsed;
                        // A later port change on either end removes this line through
                        // conn_PortChanged.
                        connection.PortHeadChanged += conn_PortChanged;
                        connection.PortTailChanged += conn_PortChanged;
                        (line[1] as ConnectorBase).LineStyle.StrokeThickness = 6;
                        DiagramModel.Connections.Add(line[0]);
                        DiagramModel.Connections.Add(line[1]);
                        DiagramModel.Connections.Add(line[2]);
                        _graphic.AddLine(line);
                        ret.Add(line);
                    }
                }
                #endregion device and neighbor port change
            }
            return ret;
        }

        /// <summary>
        /// Reacts only when the change concerns the front-panel block, compared with
        /// EqualityComparerSimple. Every line drawn for the connection is unhooked and removed from
        /// the model and the graphic. RemovingEnable is forced true during the removals and then
        /// restored to its previous value.
        /// </summary>
        private void conn_PortChanged(object sender, PortChangedEventArgs e)
        {
            if (!Cfg_Block.EqualityComparerSimple.Equals(e.Node, ((Cfg_BlockDev)(LayoutRoot as Node).Tag)))
            {
                return;
            }
            IEnumerable<LineConnector> fc = GraphicElement.FindConnection(DiagramModel, (Cfg_ConnBlock)sender);
            bool bckup = RemovingEnable;
            RemovingEnable = true;
            // ToArray takes a snapshot, because removing lines alters the connection collections.
            foreach (MyLineConnector line in fc.OfType<MyLineConnector>().ToArray())
            {
                (line.Tag as Cfg_ConnBlock).PortHeadChanged -= conn_PortChanged;
                (line.Tag as Cfg_ConnBlock).PortTailChanged -= conn_PortChanged;
                DiagramModel.Connections.Remove(line);
                _graphic.RemoveLine(line);
            }
            RemovingEnable = bckup;
        }

        /// <summary>
        /// Moves every node by the same amount so that the panel ends up centred in the view. For
        /// example, a view centre at (600, 400) and a 200×100 panel give a target of (500, 350); a
        /// panel at (120, 80) then moves every node by (380, 270).
        /// </summary>
        private void BringViewIntoCenter(object sender, RoutedEventArgs e)
        {
            System.Drawing.Point center = GraphicElement.GetCenterPoint(DiagramView);
            System.Drawing.Point frontpanelDimension = new System.Drawing.Point(Convert.ToInt32(LayoutRoot.ActualWidth), Convert.ToInt32(LayoutRoot.ActualHeight));
            System.Drawing.Point frontPosition = new System.Drawing.Point(center.X - frontpanelDimension.X / 2, center.Y - frontpanelDimension.Y / 2);

            var difference = new System.Drawing.Point(frontPosition.X - Convert.ToInt32(LayoutRoot.OffsetX),
                frontPosition.Y - Convert.ToInt32(LayoutRoot.OffsetY));
            foreach (IShape children in DiagramModel.Nodes)
            {
                children.OffsetX = children.OffsetX + difference.X;
                children.OffsetY = children.OffsetY + difference.Y;
            }

            DiagramView.InvalidateMeasure();
        }

        /// <summary>
        /// Compares each shape's centre with the layout root's centre; a shape exactly on the
        /// centre line counts as Top or Left. Entries that are not IShape are ignored, and
        /// Quadrant.All takes every shape.
        /// </summary>
        private static List<IShape> GetNodesFromQuadrant(DiagramModel diagram, IEnumerable selection, Quadrant quadrant)
        {
            List<IShape> ret = new List<IShape>();

            System.Drawing.Point lp = GraphicElement.GetCenterPoint(diagram.LayoutRoot);
            foreach (IShape shapeRoot in selection.OfType<IShape>())
            {
                switch (quadrant)
                {
                    case Quadrant.Top:
                        if (GraphicElement.GetCenterPoint(shapeRoot).Y <= lp.Y)
                        {
                            ret.Add(shapeRoot);
                        }
                        break;
                    case Quadrant.Bottom:
                        if (GraphicElement.GetCenterPoint(shapeRoot).Y > lp.Y)
                        {
                            ret.Add(shapeRoot);
                        }
                        break;
                    case Quadrant.Left:
                        if (GraphicElement.GetCenterPoint(shapeRoot).X <= lp.X)
                        {
                            ret.Add(shapeRoot);
                        }
                        break;
                    case Quadrant.Right:
                        if (GraphicElement.GetCenterPoint(shapeRoot).X > lp.X)
                        {
                            ret.Add(shapeRoot);
                        }
                        break;
                    case Quadrant.TopLeft:
                        if (GraphicElement.GetCenterPoint(shapeRoot).X <= lp.X)
                        {
                            if (GraphicElement.GetCenterPoint(shapeRoot).Y <= lp.Y)
                            {
                                ret.Add(shapeRoot);
                            }
                        }
                        break;
                    case Quadrant.TopRight:
                        if (GraphicElement.GetCenterPoint(shapeRoot).X > lp.X)
                        {
                            if (GraphicElement.GetCenterPoint(shapeRoot).Y <= lp.Y)
                            {
                                ret.Add(shapeRoot);
                            }
                        }
                        break;
                    case Quadrant.BottomLeft:
                        if (GraphicElement.GetCenterPoint(shapeRoot).X <= lp.X)
                        {
                            if (GraphicElement.GetCenterPoint(shapeRoot).Y > lp.Y)
                            {
                                ret.Add(shapeRoot);
                            }
                        }
                        break;
                    case Quadrant.BottomRight:
                        if (GraphicElement.GetCenterPoint(shapeRoot).X > lp.X)
                        {
                            if (GraphicElement.GetCenterPoint(shapeRoot).Y > lp.Y)
                            {
                                ret.Add(shapeRoot);
                            }
                        }
                        break;
                    case Quadrant.All:
                        ret.Add(shapeRoot);
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Handles drops that carry an ObservableCollection&lt;object&gt; and allow Move. Each
        /// dropped device that the model can turn into a mini block is placed at the drop point,
        /// wrapped as a multi-neighbour block and added to the topology manager, and the diagram is
        /// refreshed once at the end. The drop is marked handled whenever the page exists and the
        /// data matches, even when Move is not allowed.
        /// </summary>
        protected override void Diagram_DiagramDrop(object sender, DragEventArgs e)
        {
            if (e.Handled) return;
            DiagramPage diagramPage = (sender as DiagramView).Page;
            if (e.Data.GetDataPresent(typeof(System.Collections.ObjectModel.ObservableCollection<object>)))
            {
                System.Collections.ObjectModel.ObservableCollection<object> selected = (System.Collections.ObjectModel.ObservableCollection<object>)e.Data.GetData(typeof(System.Collections.ObjectModel.ObservableCollection<object>));
                if (diagramPage != null)
                {
                    if (e.AllowedEffects.HasFlag(DragDropEffects.Move))
                    {
                        double offset = 0;
                        foreach (object otherNodeValue in selected.OfType<object>())
                        {
                            IDevice device = null;
                            if (otherNodeValue is OtherTreeViewItemModel<IDevice>)
                            {
                                device = ((OtherTreeViewItemModel<IDevice>)otherNodeValue).Value != null ?
                                        ((OtherTreeViewItemModel<IDevice>)otherNodeValue).Value : null;
                            }

                            if (device == null)
                            {
                                continue;
                            }
                            Cfg_BlockDevMini neighbor = Global.Model.Instance.GetBlockDevMini(device);
                            // A device the model has no mini block for is skipped and does not
                            // advance the vertical offset.
                            if (neighbor == null) continue;
                            Point position = e.GetPosition(diagramPage);
                            neighbor.OffsetX = position.X;
                            neighbor.OffsetY = position.Y + offset;
                            neighbor.InsertManually = true;
                            double devSize = 150;
                            // devSize is fixed at 150, so each placed device moves the next one
                            // 165 lower: the third device lands at position.Y + 330.
                            offset = Double.IsNaN(devSize) ? offset : offset + devSize + 15;

                            thisTopoMngr.AddBlock(new Cfg_BlockDevMulti(neighbor));

                        }
                        DiagramRefresh();
                        e.Effects = DragDropEffects.Copy;
                    }

                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Adds the neighbour block and finds its node by Tag; because AddBlocks skips existing
        /// blocks, a neighbour that is already present is found rather than duplicated. The node is
        /// centred on the parent's centre X and placed HorizontalSpacing above the panel when the
        /// parent lies in the top half, otherwise HorizontalSpacing below it. For example, a panel
        /// at Y 500, a node height of 60 and spacing 20 give Y 420 on top.
        /// </summary>
        public void AddNeighborNode(Node existParent, Cfg_BlockDevMulti neighbor)
        {
            AddBlocks(new Cfg_Block[] { neighbor }, DiagramType.MainDiagram);
            Node neighborNode = Graphic.Nodes
                .Single(x => x.Tag != null && x.Tag.Equals(neighbor));
            // The node is laid out first so that ActualWidth and ActualHeight are valid for
            // placing it.
            neighborNode.UpdateLayout();
            Point parentPosition = GraphicElement.GetCenterPointDouble(existParent);
            bool isParentOnTop =
                GetNodesFromQuadrant(
                _diagramModel, new Node[] { existParent }, Quadrant.Top).Count > 0;

            System.Windows.Point neighborPoint = new System.Windows.Point(parentPosition.X, 0);
            if (isParentOnTop)
            {
                neighborPoint.Y = _diagramModel.LayoutRoot.OffsetY
                    - neighborNode.ActualHeight
                    - _diagramModel.HorizontalSpacing;
            }
            else
            {
                neighborPoint.Y = _diagramModel.LayoutRoot.OffsetY
                    + _diagramModel.LayoutRoot.ActualHeight
                    + _diagramModel.HorizontalSpacing;
            }
            neighborNode.OffsetX = neighborPoint.X - (neighborNode.ActualWidth / 2);
            neighborNode.OffsetY = neighborPoint.Y;
            neighborNode.InvalidateMeasure();
        }

        /// <summary>
        /// Casts the shared _graphic, which the constructor filled with the DeviceGraphic.
        /// </summary>
        public DeviceGraphic DeviceGraphic 
        { 
            get
            {
                return (DeviceGraphic)_graphic;            
            }
        }

        /// <summary>
        /// A shortcut to DiagramModel.LayoutRoot, which AddDevice sets to the front-panel node.
        /// </summary>
        private IShape LayoutRoot
        {
            get
            {
                return DiagramModel.LayoutRoot;
            }
            set
            {
                DiagramModel.LayoutRoot = value;
            }
        }
    }
}
