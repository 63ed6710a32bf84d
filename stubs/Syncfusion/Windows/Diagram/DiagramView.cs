// Stand-in for the Syncfusion WPF diagram library: the view (a ScrollViewer showing a model on a
// zoomable DiagramPage), its commands and events. The view selects, moves and deletes nodes, lets
// the user drag a connector's end to another node, and draws a rectangle or a connector with the
// drawing tools, which then end.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Syncfusion.Windows.Diagram
{
    /// <summary>
    /// Stands in for the diagram view by mirroring a model's nodes and connectors onto a zoomable
    /// canvas, whose measured size is the content bounds plus the page margin, and no smaller than
    /// the visible area unless SizeToContent is set. Zoom is clamped between 0.1 and MaximumZoom. A
    /// left press records the start point and what was hit, and mouse capture carries the gesture
    /// through. After 3 units of movement, drags stretch a dashed rubber shape, move a connector's
    /// loose end or shift the selected nodes from their recorded offsets. Release then creates a
    /// connector or a rectangle node and switches the drawing tools off, or reattaches the dragged
    /// connector end.
    /// </summary>
    public delegate void ConnDragEventHandler(object sender, ConnDragRoutedEventArgs evtArgs);
    public delegate void ConnDragEndEventHandler(object sender, ConnDragEndRoutedEventArgs evtArgs);
    public delegate void DrawingToolEventHandler(object sender, DrawingToolEventArgs evtArgs);

    public class ConnDragRoutedEventArgs : RoutedEventArgs
    {
        public ConnDragRoutedEventArgs(ConnectorBase connector, Node movableNodeEnd) { Connector = connector; MovableNodeEnd = movableNodeEnd; }
        public ConnectorBase Connector { get; }
        /// <summary>The node the dragged end was attached to.</summary>
        public Node MovableNodeEnd { get; }
    }

    public class ConnDragEndRoutedEventArgs : RoutedEventArgs
    {
        public ConnDragEndRoutedEventArgs(ConnectorBase connector, IShape hitNodeEnd) { Connector = connector; HitNodeEnd = hitNodeEnd; }
        public ConnectorBase Connector { get; }
        /// <summary>The node the dragged end was dropped on, or null.</summary>
        public IShape HitNodeEnd { get; }
    }

    public class DrawingToolEventArgs : RoutedEventArgs
    {
        public DrawingToolEventArgs(object drawingObject) { DrawingObject = drawingObject; }
        /// <summary>The node or connector just drawn; it is already in the model.</summary>
        public object DrawingObject { get; }
    }

    public static class ZoomCommands
    {
        public static readonly RoutedUICommand ZoomIn = new RoutedUICommand("Zoom in", nameof(ZoomIn), typeof(ZoomCommands));
        public static readonly RoutedUICommand ZoomOut = new RoutedUICommand("Zoom out", nameof(ZoomOut), typeof(ZoomCommands));
    }

    /// <summary>The canvas the nodes and connectors stand on; it grows with its content.</summary>
    public class DiagramPage : Canvas
    {
        internal DiagramPage(DiagramView view)
        {
            View = view;
            Background = Brushes.Transparent;
        }

        internal DiagramView View { get; }

        /// <summary>Type of the connectors drawn with the connector tool.</summary>
        public ConnectorType ConnectorType { get; set; } = ConnectorType.Orthogonal;

        internal Rect ContentBounds
        {
            get
            {
                Rect r = Rect.Empty;
                foreach (var node in Children.OfType<Node>().Where(n => n.Visibility == Visibility.Visible))
                {
                    Size s = node.LayoutSize;
                    if (!double.IsNaN(node.OffsetX) && !double.IsNaN(node.OffsetY)) r.Union(new Rect(node.OffsetX, node.OffsetY, s.Width, s.Height));
                }
                return r;
            }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            base.MeasureOverride(constraint);
            Rect r = ContentBounds;
            Thickness m = View.PageMargin;
            double w = r.IsEmpty ? 0 : r.Right + m.Right, h = r.IsEmpty ? 0 : r.Bottom + m.Bottom;
            if (!View.SizeToContent && View.Zoom > 0)
            {
                w = Math.Max(w, View.ActualWidth / View.Zoom);
                h = Math.Max(h, View.ActualHeight / View.Zoom);
            }
            return new Size(w, h);
        }

        internal void Show(UIElement element)
        {
            if (element == null || Children.Contains(element)) return;
            SetZIndex(element, element is ConnectorBase ? 1 : 0);
            if (element is Node node) node.Moved += Node_Moved;
            Children.Add(element);
        }

        internal void Hide(UIElement element)
        {
            if (element is Node node) node.Moved -= Node_Moved;
            Children.Remove(element);
        }

        private void Node_Moved(object sender, EventArgs e) => InvalidateMeasure();
    }

    public class DiagramView : ScrollViewer
    {
        private readonly ScaleTransform _zoom = new ScaleTransform(1, 1);
        private DiagramModel _model;
        // Mouse gesture in progress.
        private Point _start;
        private bool _pressed, _moving;
        private Node _pressedNode;
        private ConnectorBase _draggedConnector;
        private bool _draggedHead;
        private Shape _rubber;
        private double[] _startOffsets;

        static DiagramView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DiagramView), new FrameworkPropertyMetadata(typeof(ScrollViewer)));
        }

        public DiagramView()
        {
            Page = new DiagramPage(this) { LayoutTransform = _zoom };
            Content = Page;
            HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            AllowDrop = true;
            Focusable = true;
            CommandBindings.Add(new CommandBinding(ZoomCommands.ZoomIn, (s, e) => Zoom *= 1.25));
            CommandBindings.Add(new CommandBinding(ZoomCommands.ZoomOut, (s, e) => Zoom /= 1.25));
            Page.MouseLeftButtonDown += Page_MouseLeftButtonDown;
            Page.MouseMove += Page_MouseMove;
            Page.MouseLeftButtonUp += Page_MouseLeftButtonUp;
            KeyDown += View_KeyDown;
        }

        public DiagramPage Page { get; }

        public DiagramModel Model
        {
            get => _model;
            set
            {
                if (_model != null)
                {
                    _model.Nodes.CollectionChanged -= Items_CollectionChanged;
                    _model.Connections.CollectionChanged -= Items_CollectionChanged;
                }
                _model = value;
                if (_model != null)
                {
                    _model.Nodes.CollectionChanged += Items_CollectionChanged;
                    _model.Connections.CollectionChanged += Items_CollectionChanged;
                }
                ShowModel();
            }
        }

        /// <summary>The selected nodes and connectors.</summary>
        public CollectionExt SelectionList { get; } = new CollectionExt();

        /// <summary>When true the page is only as large as its content, else at least as large as the view.</summary>
        public bool SizeToContent { get; set; }
        /// <summary>Space kept around the content by FitToPage.</summary>
        public Thickness Bounds { get; set; }
        private Thickness _pageMargin;
        /// <summary>Space added to the page beyond its content.</summary>
        public Thickness PageMargin { get => _pageMargin; set { _pageMargin = value; Page.InvalidateMeasure(); } }
        public bool IsCopyEnabled { get; set; } = true;
        public bool IsPasteEnabled { get; set; } = true;
        public bool LineRoutingEnabled { get; set; }
        public bool EnableDrawingTools { get; set; }
        public DrawingTools DrawingTool { get; set; }

        private double _maximumZoom = 10;
        public double MaximumZoom { get => _maximumZoom; set { _maximumZoom = value; Zoom = Zoom; } }

        internal double Zoom
        {
            get => _zoom.ScaleX;
            set
            {
                double z = Math.Max(0.1, Math.Min(_maximumZoom, value));
                _zoom.ScaleX = _zoom.ScaleY = z;
                Page.InvalidateMeasure();
            }
        }

        public event ConnDragEndEventHandler AfterConnectionCreate;
        public event ConnDragEventHandler ConnectorDragStart;
        public event ConnDragEndEventHandler ConnectorDragEnd;
        public event DrawingToolEventHandler ObjectDrawn;

        /// <summary>Zooms (up to MaximumZoom) so the whole content fits the view, and scrolls to it.</summary>
        public void FitToPage()
        {
            Rect r = Page.ContentBounds;
            if (r.IsEmpty || ActualWidth <= 0 || ActualHeight <= 0) return;
            Thickness b = Bounds;
            double w = r.Width + b.Left + b.Right, h = r.Height + b.Top + b.Bottom;
            Zoom = Math.Min(ActualWidth / Math.Max(w, 1), ActualHeight / Math.Max(h, 1));
            UpdateLayout();
            ScrollToHorizontalOffset(Math.Max(0, (r.Left - b.Left) * Zoom));
            ScrollToVerticalOffset(Math.Max(0, (r.Top - b.Top) * Zoom));
        }

        #region Model on the page
        private void ShowModel()
        {
            Page.Children.Clear();
            SelectionList.Clear();
            if (_model == null) return;
            foreach (var item in _model.Nodes.Concat(_model.Connections).OfType<UIElement>()) Page.Show(item);
        }

        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset) { ShowModel(); return; }
            if (e.OldItems != null)
                foreach (var item in e.OldItems.OfType<UIElement>()) { Select(item, false); Page.Hide(item); }
            if (e.NewItems != null)
                foreach (var item in e.NewItems.OfType<UIElement>()) Page.Show(item);
        }

        private void Select(object item, bool on)
        {
            if (on) SelectionList.AddOnce(item);
            else SelectionList.Remove(item);
            if (item is Node node) node.IsSelected = on;
        }

        private void ClearSelection()
        {
            foreach (var item in SelectionList.ToList()) Select(item, false);
        }

        private void View_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Delete || _model == null) return;
            foreach (var item in SelectionList.ToList())
            {
                // Taken out of the selection first, so removal handlers see the selection as it will be.
                if (item is Node node && node.AllowDelete) { Select(node, false); _model.Nodes.Remove(node); }
                else if (item is ConnectorBase connector && connector.AllowDelete) { Select(connector, false); _model.Connections.Remove(connector); }
            }
            e.Handled = true;
        }
        #endregion

        #region Mouse
        private T HitItem<T>(object source) where T : class
        {
            var d = source as DependencyObject;
            while (d != null && d != Page)
            {
                if (d is T t) return t;
                d = d is Visual ? VisualTreeHelper.GetParent(d) : LogicalTreeHelper.GetParent(d);
            }
            return null;
        }

        private Node NodeAt(Point p)
        {
            Node found = null;
            VisualTreeHelper.HitTest(Page, null, r =>
            {
                found = HitItem<Node>(r.VisualHit);
                return found != null && !(found is Group) ? HitTestResultBehavior.Stop : HitTestResultBehavior.Continue;
            }, new PointHitTestParameters(p));
            return found is Group ? null : found;
        }

        private void Page_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_model == null) return;
            Focus();
            _start = e.GetPosition(Page);
            _pressed = true;
            _moving = false;
            _pressedNode = HitItem<Node>(e.OriginalSource);
            var connector = HitItem<ConnectorBase>(e.OriginalSource);

            if (EnableDrawingTools)
            {
                if (DrawingTool == DrawingTools.Connector && _pressedNode == null) { _pressed = false; return; }
                _rubber = DrawingTool == DrawingTools.Connector ? (Shape)new Line { X1 = _start.X, Y1 = _start.Y, X2 = _start.X, Y2 = _start.Y } : new Rectangle();
                _rubber.Stroke = Brushes.Gray;
                _rubber.StrokeDashArray = new DoubleCollection { 2, 2 };
                _rubber.IsHitTestVisible = false;
                Page.Children.Add(_rubber);
            }
            else if (connector != null)
            {
                bool nearHead = (connector.HeadDecoratorPosition - _start).Length < 10;
                bool nearTail = (connector.TailDecoratorPosition - _start).Length < 10;
                ClearSelection();
                Select(connector, true);
                if ((nearHead && connector.HeadNode is Node) || (nearTail && connector.TailNode is Node))
                {
                    _draggedConnector = connector;
                    _draggedHead = nearHead && connector.HeadNode is Node;
                    var end = (Node)(_draggedHead ? connector.HeadNode : connector.TailNode);
                    ConnectorDragStart?.Invoke(this, new ConnDragRoutedEventArgs(connector, end));
                    connector.LooseEnd = _start;
                    if (_draggedHead) connector.HeadNode = null;
                    else connector.TailNode = null;
                    connector.UpdateConnectorPathGeometry();
                }
            }
            else if (_pressedNode != null && _pressedNode.AllowSelect)
            {
                if (!_pressedNode.IsSelected)
                {
                    if ((Keyboard.Modifiers & ModifierKeys.Control) == 0) ClearSelection();
                    Select(_pressedNode, true);
                }
                _startOffsets = SelectionList.OfType<Node>().SelectMany(n => new[] { n.OffsetX, n.OffsetY }).ToArray();
            }
            else
                ClearSelection();
            Page.CaptureMouse();
        }

        private void Page_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_pressed) return;
            Point p = e.GetPosition(Page);
            Vector delta = p - _start;
            if (!_moving && delta.Length < 3) return;
            _moving = true;
            if (_rubber is Line line) { line.X2 = p.X; line.Y2 = p.Y; }
            else if (_rubber is Rectangle rect)
            {
                Canvas.SetLeft(rect, Math.Min(p.X, _start.X));
                Canvas.SetTop(rect, Math.Min(p.Y, _start.Y));
                rect.Width = Math.Abs(delta.X);
                rect.Height = Math.Abs(delta.Y);
            }
            else if (_draggedConnector != null)
            {
                _draggedConnector.LooseEnd = p;
                _draggedConnector.UpdateConnectorPathGeometry();
            }
            else if (_startOffsets != null)
            {
                var nodes = SelectionList.OfType<Node>().ToList();
                for (int i = 0; i < nodes.Count && 2 * i + 1 < _startOffsets.Length; i++)
                {
                    nodes[i].OffsetX = _startOffsets[2 * i] + delta.X;
                    nodes[i].OffsetY = _startOffsets[2 * i + 1] + delta.Y;
                }
            }
        }

        private void Page_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!_pressed) return;
            _pressed = false;
            Page.ReleaseMouseCapture();
            Point p = e.GetPosition(Page);
            if (_rubber != null)
            {
                Page.Children.Remove(_rubber);
                _rubber = null;
                if (DrawingTool == DrawingTools.Connector)
                {
                    Node target = NodeAt(p);
                    if (target != null && target != _pressedNode && target.IsDragConnectionOver)
                    {
                        var connector = new LineConnector(this) { ConnectorType = Page.ConnectorType };
                        connector.HeadNode = _pressedNode;
                        connector.TailNode = target;
                        _model.Connections.Add(connector);
                        AfterConnectionCreate?.Invoke(this, new ConnDragEndRoutedEventArgs(connector, target));
                        ObjectDrawn?.Invoke(this, new DrawingToolEventArgs(connector));
                        EnableDrawingTools = false;
                    }
                }
                else if (_moving)
                {
                    var node = new Node
                    {
                        OffsetX = Math.Min(p.X, _start.X),
                        OffsetY = Math.Min(p.Y, _start.Y),
                        Width = Math.Abs(p.X - _start.X),
                        Height = Math.Abs(p.Y - _start.Y),
                        Shape = Shapes.Rectangle,
                        BorderBrush = Brushes.Gray,
                        BorderThickness = new Thickness(1)
                    };
                    _model.Nodes.Add(node);
                    ObjectDrawn?.Invoke(this, new DrawingToolEventArgs(node));
                    EnableDrawingTools = false;
                }
            }
            else if (_draggedConnector != null)
            {
                var connector = _draggedConnector;
                _draggedConnector = null;
                Node hit = NodeAt(p);
                if (hit != null && !hit.IsDragConnectionOver) hit = null;
                connector.LooseEnd = null;
                if (hit != null)
                {
                    if (_draggedHead) connector.HeadNode = hit;
                    else connector.TailNode = hit;
                }
                ConnectorDragEnd?.Invoke(this, new ConnDragEndRoutedEventArgs(connector, hit));
                connector.UpdateConnectorPathGeometry();
            }
            _startOffsets = null;
            _pressedNode = null;
            _moving = false;
        }
        #endregion
    }
}
