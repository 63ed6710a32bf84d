/*
 * Hosts a Syncfusion diagram view and model and relays user edits in the diagram to the topology
 * manager reached through the _layout field: deleting nodes, deleting connectors, drawing
 * connectors and drawing rings. After each edit it redraws the diagram from that manager. The
 * constructor attaches collection-changed handlers to the model's nodes and connections, handlers
 * to view events, and the zoom command and key bindings. The flags _layout.RemovingEnable and
 * _layout.DisableCollectionChangedEvents are shared state that keep removals made by the code
 * itself from being handled again as user deletions. Most members dereference _layout without a
 * null check, so a derived class must set it before the diagram is edited; node positions are
 * copied back into the configuration by SaveChanges when the view unloads.
 */
using IXNEREN.Share;
using IXNEREN.Translates;
using ShareIxneren.Interfaces;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Syncfusion.Windows.Diagram;

using TopologyGraphic.Core.Device.Items;
using TopologyGraphic.Core.Slaves;
using TopologyGraphic.Core.Topology;
using TopologyGraphic.Enums;
using TopologyGraphic.Events;
using TopologyGraphic.Global;

namespace TopologyGraphic.Controls
{
    public abstract class GraphicControl : UserControl
    {
        public GraphicControl()
        {
            // The model is created and its handlers attached before the view exists, so every
            // later removal from Nodes or Connections passes through the handlers below.
            Model = new DiagramModel();
            Model.Nodes.CollectionChanged += Nodes_CollectionChanged;
            Model.Connections.CollectionChanged += Connections_CollectionChanged;
            Model.EnableLayoutWithVariedSizes = true;
            View = new DiagramView();
            View.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(204, 204, 204));
            View.Model = Model;
            View.SizeToContent = false;
            View.Bounds = new Thickness(30);
            View.SizeChanged += Diagram_SizeChanged;
            // Connectors the user draws are created as Bezier curves.
            View.Page.ConnectorType = ConnectorType.Bezier;
            // A connector the user finishes drawing is turned into a configuration connection by
            // View_AfterConnectionCreate.
            View.AfterConnectionCreate += View_AfterConnectionCreate;

            // Connector drag start and end go to static handlers on MyLineConnector, shared by
            // every instance of this control.
            View.ConnectorDragStart += TopologyGraphic.ExtSyncfusion.MyLineConnector.View_ConnectorDragStart;
            View.ConnectorDragEnd += TopologyGraphic.ExtSyncfusion.MyLineConnector.View_ConnectorDragEnd;

            View.Unloaded += View_Unloaded;
            View.IsCopyEnabled = false;
            View.IsPasteEnabled = false;
            View.KeyDown += DiagramControl_KeyDown;
            // The diagram view is the control's whole content.
            Content = View;


            #region Zoom
            // Zoom commands that reach this control are executed again with the view as target, so
            // the view performs the zoom.
            this.CommandBindings.Add(new CommandBinding(ZoomCommands.ZoomIn, ZoomIn_Execute));
            this.CommandBindings.Add(new CommandBinding(ZoomCommands.ZoomOut, ZoomOut_Execute));

            // Ctrl with either the numeric-pad plus or the main-keyboard plus zooms in; the two
            // minus keys below zoom out.
            this.InputBindings.Add(new KeyBinding(ZoomCommands.ZoomIn, Key.Add, ModifierKeys.Control));
            this.InputBindings.Add(new KeyBinding(ZoomCommands.ZoomIn, Key.OemPlus, ModifierKeys.Control));

            this.InputBindings.Add(new KeyBinding(ZoomCommands.ZoomOut, Key.Subtract, ModifierKeys.Control));
            this.InputBindings.Add(new KeyBinding(ZoomCommands.ZoomOut, Key.OemMinus, ModifierKeys.Control));

            // Focus is taken on load so that the key bindings and the F4/F5 handling work without
            // a click first.
            this.Loaded += (object d, RoutedEventArgs e) => Keyboard.Focus(this);
            FocusManager.SetIsFocusScope(this, true);
            #endregion
        }

        /// <summary>
        /// Bubbling routed event raised by MenuItem_PropertiesClick with the chosen device as its
        /// source; ancestors subscribe through OpenDeviceProperties.
        /// </summary>
        public static readonly RoutedEvent OpenDevicePropertiesEvent = EventManager.RegisterRoutedEvent("OpenDevicePropertiesEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(GraphicControl));
        public event RoutedEventHandler OpenDeviceProperties
        {
            add { AddHandler(OpenDevicePropertiesEvent, value); }
            remove { RemoveHandler(OpenDevicePropertiesEvent, value); }
        }

        private void ZoomIn_Execute(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            ZoomCommands.ZoomIn.Execute(View.Page, View);
        }
        private void ZoomOut_Execute(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            ZoomCommands.ZoomOut.Execute(View.Page, View);
        }

        /// <summary>
        /// Reacts only to Remove. When RemovingEnable is false, the removal is treated as a user
        /// deletion and is passed to the manager's RemoveBlock. When it is true, the removal was
        /// made by code; the flag is cleared and nothing else happens.
        /// </summary>
        private void Nodes_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                if (!_layout.RemovingEnable)
                {
                    Cfg_Block ctrl = null;
                    try
                    {
                        // Only the first removed item is examined. A non-Node item or a Tag that
                        // is not a Cfg_Block raises an exception that the general catch below
                        // ignores.
                        ctrl = (Cfg_Block)(e.OldItems[0] as Node).Tag;
                        if (ctrl != null && _layout.thisTopoMngr.CanRemoveByUser(ctrl))
                        {
                            // The flag is set before RemoveBlock so that node removals the call
                            // causes fall into the else branch instead of starting another
                            // deletion.
                            _layout.RemovingEnable = true;
                            _layout.thisTopoMngr.RemoveBlock(ctrl, true);
                            // The diagram is redrawn only when the view's selection holds no Node.
                            if (View.SelectionList.OfType<Node>().Count() == 0)
                                _layout.DiagramRefresh();
                        }
                    }
                    catch (System.InvalidOperationException)
                    {
                        // If the first removal throws InvalidOperationException, it is retried
                        // with isPopup false.
                        _layout.thisTopoMngr.RemoveBlock(ctrl, isPopup: false);
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // Cleared on every path, including failures, so the next user deletion is
                        // handled again.
                        _layout.RemovingEnable = false;
                    }
                }
                else
                    _layout.RemovingEnable = false;
            }
        }
        /// <summary>
        /// Reacts only to Remove, and does nothing while DisableCollectionChangedEvents is set. A
        /// user deletion of a MyLineConnector also removes its paired lines and the connection from
        /// the configuration. The second block then detaches every removed connector from the
        /// graphic and from its end shapes.
        /// </summary>
        public void Connections_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                if (_layout.DisableCollectionChangedEvents) //line was removed by "Layout.RemoveNode" method, do nothing
                    return;
                if (!_layout.RemovingEnable)
                {
                    try
                    {
                        foreach (ExtSyncfusion.MyLineConnector lnkctrl in e.OldItems.OfType<ExtSyncfusion.MyLineConnector>())
                        {
                            // The paired lines are read before any of them are removed from the
                            // model.
                            var m = lnkctrl.PairLines;

                            if (_layout.thisTopoMngr.CanRemoveByUser((Cfg_ConnBlock)((System.Windows.FrameworkElement)lnkctrl).Tag))
                            {
                                // While the flag is true, the nested Remove events for the paired
                                // lines skip this first block but still run the detaching block
                                // below.
                                _layout.RemovingEnable = true;

                                foreach (ExtSyncfusion.MyLineConnector pairLnkctrl in m)
                                    _layout.DiagramModel.Connections.Remove(pairLnkctrl);

                                _layout.RemovingEnable = false;
                                // Tells the manager whether the deletion came from the
                                // device-detail control.
                                bool FromDeviceDetail = this is Con_DeviceDetail;
                                _layout.thisTopoMngr.RemoveConnectionFromAll((Cfg_ConnBlock)((System.Windows.FrameworkElement)lnkctrl).Tag, FromDeviceDetail);
                                _layout.DiagramRefresh();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure is rethrown as NotImplementedException carrying the file,
                        // the line and the original exception text. Frame 0 is this method, and
                        // its file and line are filled only when debug symbols are present.
                        throw new NotImplementedException("File: " + new StackTrace(true).GetFrame(0).GetFileName()
                        + "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber()
                        + "\r\nException: " + ex.ToString());
                    }
                }

                // Runs for user removals and for removals made by code alike.
                try
                {
                    foreach (ExtSyncfusion.MyLineConnector lnkctrl in e.OldItems.OfType<ExtSyncfusion.MyLineConnector>())
                    {
                        _layout.Graphic.RemoveLine(lnkctrl.PrimaryLine);

                        IShape header = lnkctrl.HeadNode;
                        IShape footer = lnkctrl.TailNode;

                        // Each end is removed from the other's Children and Parents lists,
                        // whichever direction the link was stored in; null lists are skipped.
                        if (header.Children != null)
                            header.Children.Remove(footer);
                        if (footer.Children != null)
                            footer.Children.Remove(header);
                        if (header.Parents != null)
                            header.Parents.Remove(footer);
                        if (footer.Parents != null)
                            footer.Parents.Remove(header);

                    }
                }
                catch (Exception ex)
                {
                    throw new NotImplementedException("File: " + new StackTrace(true).GetFrame(0).GetFileName()
                    + "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber()
                    + "\r\nException: " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Handles only connectors whose exact type is LineConnector; subclasses return at once. It
        /// builds a Cfg_ConnBlock from the Tags of both end nodes, adds it to the configuration,
        /// removes the drawn connector and redraws, so the line shown afterwards comes from the
        /// configuration.
        /// </summary>
        private void View_AfterConnectionCreate(object sender, ConnDragEndRoutedEventArgs evtArgs)
        {
            if (evtArgs.Connector.GetType() != typeof(LineConnector))
                return;

            try
            {
                Cfg_ConnBlock connBlock = new Cfg_ConnBlock();
                // If an end is not a Node, the NullReferenceException here is caught by the empty
                // handler below, and the drawn connector is left in the model.
                object headTag = ((evtArgs.Connector.HeadNode as Node).Tag);
                object tailTag = ((evtArgs.Connector.TailNode as Node).Tag);

                if (headTag != null && tailTag != null)
                {
                    #region headTag
                    if (headTag is Cfg_BlockDev)
                    {
                        connBlock.BlockHead = (Cfg_Block)headTag;

                        // A multi-port device also supplies its DevicePort as the port name.
                        if (headTag is Cfg_BlockDevMulti)
                            connBlock.PortHead = (headTag as Cfg_BlockDevMulti).DevicePort;
                    }
                    else if (headTag is Cfg_BlockRing)
                    {
                        Cfg_BlockRing ringBlock = (Cfg_BlockRing)headTag;
                        connBlock.BlockHead = ringBlock;
                        // The label is the localized RingBaseConfig text followed by the ring ID;
                        // for example, RingID 3 gives that text, a space, and 3.
                        connBlock.Label = string.Format("{0} {1}", Translate.GetConfigString("RingBaseConfig"), ringBlock.RingID);
                    }
                    else if (headTag is PortBase)
                    {
                        // An end that is a port belongs to the block of the layout root node, and
                        // the port's name becomes the port.
                        connBlock.BlockHead = (Cfg_Block)(Model.LayoutRoot as Node).Tag;
                        connBlock.PortHead = (headTag as PortBase).Name;
                    }
                    #endregion

                    #region tailTag
                    if (tailTag is Cfg_BlockDev)
                    {
                        connBlock.BlockTail = (Cfg_Block)tailTag;

                        if (tailTag is Cfg_BlockDevMulti)
                            connBlock.PortTail = (tailTag as Cfg_BlockDevMulti).DevicePort;
                    }
                    else if (tailTag is Cfg_BlockRing)
                    {
                        Cfg_BlockRing ringBlock = (Cfg_BlockRing)tailTag;
                        connBlock.BlockTail = ringBlock;
                        // A tail ring sets the label only when the head is not a ring; a
                        // ring-to-ring connection ends with a null label, replacing the one set by
                        // the head.
                        if (!(headTag is Cfg_BlockRing))
                            connBlock.Label = string.Format("{0} {1}", Translate.GetConfigString("RingBaseConfig"), ringBlock.RingID);
                        else
                            connBlock.Label = null;
                    }
                    else if (tailTag is PortBase)
                    {
                        connBlock.BlockTail = (Cfg_Block)(Model.LayoutRoot as Node).Tag;
                        connBlock.PortTail = (tailTag as PortBase).Name;
                    }
                    #endregion

                    // Only device-to-device connections register neighbours in the global model; a
                    // missing port becomes an empty string.
                    if (headTag is Cfg_BlockDev && tailTag is Cfg_BlockDev)
                    {
                        var connectionCfg = new TopologyGraphic.Global.Connection
                        {
                            Head = ((Cfg_BlockDev)connBlock.BlockHead).Device,
                            Tail = ((Cfg_BlockDev)connBlock.BlockTail).Device,

                            HeadPort = connBlock.PortHead ?? "",
                            TailPort = connBlock.PortTail ?? ""
                        };

                        TopologyGraphic.Global.Model.Instance.CreateNeighbors(new TopologyGraphic.Global.Connection[] { connectionCfg });
                    }

                    //update the configurations
                    _layout.thisTopoMngr.AddConnectionToAll(connBlock);

                    //update the view
                    evtArgs.Connector.UpdateLayout();
                    // The connector's exact type is LineConnector, so the removal handler's
                    // MyLineConnector filter skips it and the configuration is not changed again.
                    Model.Connections.Remove(evtArgs.Connector);
                    _layout.DiagramRefresh();
                }
                else
                {
                    //update the view
                    evtArgs.Connector.UpdateLayout();
                    // When either Tag is null, the connector is discarded without touching the
                    // configuration.
                    Model.Connections.Remove(evtArgs.Connector);
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (Exception)
            {
                // Other failures are replaced by a plain Exception holding only file and line,
                // without the original exception.
                throw new Exception("File: " + new StackTrace(true).GetFrame(0).GetFileName()
                        + "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber());
            }

            // After a connection attempt, subscribers are asked to switch the wiring tool off if
            // it is on.
            if (EnableWiringTool)
                DisablingWiringTool?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Transfers the position and size of the nodes shown in the diagram
        /// to the corresponding blocks of the configuration.
        /// </summary>
        public virtual void SaveChanges()
        {
            //synchronize changes in the UI with the config
            foreach (var block in _layout.thisTopoMngr.InsertedBlocks)
            {
                // For each inserted block, the node whose Tag equals it is found by a linear
                // search; blocks with no node keep their stored geometry.
                Node node = null;
                foreach (Node Nodectrl in _layout.DiagramModel.Nodes.OfType<Node>())
                {
                    if (Nodectrl.Tag != null && Nodectrl.Tag.Equals(block))
                    {
                        node = Nodectrl;
                        break;
                    }
                }

                if (node != null)
                {
                    block.OffsetX = node.OffsetX;
                    block.OffsetY = node.OffsetY;
                    block.Width = node.Width;
                    block.Height = node.Height;
                }
            }
        }

        /// <summary>
        /// Leaving the visual tree saves node positions and sizes into the configuration.
        /// </summary>
        protected void View_Unloaded(object sender, RoutedEventArgs e)
        {
            // Remember changes on devices.
            SaveChanges();
        }

        protected void MenuItem_PropertiesClick(object sender, RoutedEventArgs e)
        {
            // The menu item's DataContext must be an OtherTreeViewItemModel of IDevice; the event
            // is raised only when that holds a device.
            IDevice device = ((e.Source as MenuItem).DataContext as OtherTreeViewItemModel<IDevice>).Value;

            if (device != null)
                RaiseEvent(new RoutedEventArgs(OpenDevicePropertiesEvent, device));
        }

        public void ReloadControl()
        {
            _layout.DiagramRefresh();

        }

        protected void Diagram_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Size changes before initialization are ignored.
            if (IsInitialized)
            {
                View.UpdateLayout();

                // With maximum zoom at 1, FitToPage can shrink a large diagram but never enlarges
                // a small one beyond 100%.
                View.MaximumZoom = 1;
                View.FitToPage();
            }
        }

        public DiagramModel Model
        {
            get { return (DiagramModel)GetValue(ModelProperty); }
            set { SetValue(ModelProperty, value); }
        }
        /// <summary>
        /// Registered without metadata, so the default is null until the constructor assigns it.
        /// </summary>
        public static readonly DependencyProperty ModelProperty = DependencyProperty.Register("Model", typeof(DiagramModel), typeof(GraphicControl));

        public DiagramView View
        {
            get { return (DiagramView)GetValue(ViewProperty); }
            set { SetValue(ViewProperty, value); }
        }
        public static readonly DependencyProperty ViewProperty = DependencyProperty.Register("View", typeof(DiagramView), typeof(GraphicControl));

        protected virtual void DiagramControl_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 redraws the diagram; F4 discards every node position and rebuilds the diagram
            // from the configuration.
            if (e.Key == Key.F5)
            {
                ReloadControl();
            }
            else if (e.Key == Key.F4)
            {
                #region refresh documents
                foreach (Cfg_Block ctrl in _layout.DiagramModel.Nodes.OfType<Node>().Select(x => x.Tag).OfType<Cfg_Block>())
                {
                    ctrl.OffsetX = double.NaN; //'double.NaN' is Required because the configuration file does not hold 0 values
                    ctrl.OffsetY = double.NaN; //'double.NaN' is Required because the configuration file does not hold 0 values
                }

                // Clear raises Reset rather than Remove, so the handlers above do not treat the
                // cleared items as deletions; RemovingEnable is also held true meanwhile.
                _layout.RemovingEnable = true;
                _layout.DiagramModel.Nodes.Clear();
                _layout.DiagramModel.LayoutRoot = null;
                _layout.DiagramModel.Connections.Clear();
                _layout.RemovingEnable = false;

                // With all offsets set to NaN, placing every node is left to the refresh.
                _layout.DiagramRefresh();
                #endregion
            }
        }

        #region DrawingTool
        public event EventHandler DisablingDrawingTool;
        public event EventHandler DisablingWiringTool;

        /// <summary>
        /// A ring drawn as a rectangle opens the NewRing dialog. Confirming adds a ring to the
        /// global model with the chosen ID, version and label. The drawn rectangle is always
        /// removed. Wire does nothing here, and any other tool throws.
        /// </summary>
        private void View_ObjectDrawn(object sender, DrawingToolEventArgs evtArgs)
        {
            if (evtArgs.Handled)
                return;

            switch (SelectDrawingTool)
            {
                case DrawingParts.Ring:
                    #region NewNewRing
                    NewRing FormNewRing = new NewRing();
                    FormNewRing.ShowDialog();
                    // A null or false dialog result both count as cancel.
                    if(FormNewRing.DialogResult.HasValue && FormNewRing.DialogResult.Value)
                    {
                        IxnerenRing ring = new IxnerenRing();
                        ring.RingID = FormNewRing.RingID;
                        ring.RingVersion = FormNewRing.SelectedRingVersion;

                        Cfg_BlockRing blockRing = TopologyGraphic.Global.Model.Instance.AddRing(ring);
                        if (blockRing != null)
                            blockRing.Topology.Label = FormNewRing.RingLabel;
                        _layout.DiagramRefresh();
                    }
                    Model.Nodes.Remove(evtArgs.DrawingObject);
                    break;
                #endregion
                case DrawingParts.Wire:
                    break;
                default:
                    throw new NotImplementedException("File: " + new StackTrace(true).GetFrame(0).GetFileName()
                    + "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber());
            }

            // Subscribers are asked to turn the drawing tool off, and the event is marked handled
            // so that further subscribed calls return at the top.
            if (EnableDrawingTool)
                DisablingDrawingTool?.Invoke(this, new EventArgs());
            evtArgs.Handled = true;
        }

        /// <summary>
        /// Forwards to the layout only when one is set; the other update methods do the same, and
        /// UpdateSlaveInfo acts only for a MiosLayout.
        /// </summary>
        public void UpdateLink(DeviceDetailCmdArgs e)
        {
            if (_layout != null)
                _layout.UpdateLink(e);
        }

        public void UpdateLineLabel(DeviceDetailCmdArgs e)
        {
            if (_layout != null)
                _layout.UpdateLineLabel(e);
        }
        public void UpdateSlaveInfo(SlaveDetailCmdArgs e)
        {
            if (_layout != null)
                if (_layout is MiosLayout)
                    (_layout as MiosLayout).UpdateSlaveInfo(e);
        }
        public void UpdateRingInfo(DeviceDetailCmdArgs e)
        {
            if (_layout != null)
                _layout.UpdateRingInfo(e);
        }
        #endregion

        public bool EnableDrawingTool
        {
            get { return View.EnableDrawingTools; }
            set
            {
                // Each assignment adds another ObjectDrawn subscription, whether the value is true
                // or false; the Handled check in View_ObjectDrawn makes repeated calls return
                // early.
                View.ObjectDrawn += new DrawingToolEventHandler(View_ObjectDrawn);
                View.EnableDrawingTools = value;
            }
        }

        DrawingParts _drawingTool;
        /// <summary>
        /// Maps the part to a Syncfusion tool: Ring to Rectangle, Wire to Connector. Any other
        /// value throws before the stored part changes.
        /// </summary>
        public DrawingParts SelectDrawingTool
        {
            get { return _drawingTool; }
            set
            {
                switch (value)
                {
                    case DrawingParts.Ring:
                        View.DrawingTool = DrawingTools.Rectangle;
                        break;
                    case DrawingParts.Wire:
                        View.DrawingTool = DrawingTools.Connector;
                        break;
                    default:
                        throw new NotImplementedException("File: " + new StackTrace(true).GetFrame(0).GetFileName()
                        + "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber());
                }
                _drawingTool = value;
            }
        }

        /// <summary>
        /// The wiring tool's on/off state is the view's LineRoutingEnabled flag.
        /// </summary>
        public bool EnableWiringTool
        {
            get { return View.LineRoutingEnabled; }
            set { View.LineRoutingEnabled = value; }
        }
        /// <summary>
        /// Reads and writes the info mode of the layout's graphic; a null _layout makes this and
        /// Topology throw.
        /// </summary>
        public InfoMode InfoMode
        {
            get
            {
                return _layout.Graphic.InfoMode;
            }
            set
            {
                _layout.Graphic.InfoMode = value;
            }
        }
        public Cfg_Topology Topology
        {
            get { return _layout.Graphic.Topology; }
        }

        /// <summary>
        /// Implemented by derived controls to fill the diagram from the given topology.
        /// </summary>
        protected abstract void LoadData(Cfg_Topology topology);

        /// <summary>
        /// Holds the topology manager, the graphic and the removal flags used by every handler
        /// above.
        /// </summary>
        protected TopologyGraphic.Core.GraphicLayout _layout;

    }
}
