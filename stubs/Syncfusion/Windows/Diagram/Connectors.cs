// Stand-in for the Syncfusion WPF diagram library: connectors (ConnectorBase, LineConnector) and
// their line and decorator styles. A connector joins a head node to a tail node, keeps the nodes'
// edge lists up to date and draws itself on the DiagramPage in page coordinates: a path (straight,
// orthogonal or bezier), the end decorators and a label (text or template).
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Syncfusion.Windows.Diagram
{
    public class LineStyle : DependencyObject
    {
        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register(nameof(Stroke), typeof(Brush), typeof(LineStyle), new PropertyMetadata(Brushes.Black));
        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register(nameof(StrokeThickness), typeof(double), typeof(LineStyle), new PropertyMetadata(1d));
        public Brush Stroke { get => (Brush)GetValue(StrokeProperty); set => SetValue(StrokeProperty, value); }
        public double StrokeThickness { get => (double)GetValue(StrokeThicknessProperty); set => SetValue(StrokeThicknessProperty, value); }
    }

    public class DecoratorStyle : DependencyObject
    {
        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register(nameof(Stroke), typeof(Brush), typeof(DecoratorStyle), new PropertyMetadata(Brushes.Black));
        public static readonly DependencyProperty FillProperty = DependencyProperty.Register(nameof(Fill), typeof(Brush), typeof(DecoratorStyle), new PropertyMetadata(Brushes.Black));
        public Brush Stroke { get => (Brush)GetValue(StrokeProperty); set => SetValue(StrokeProperty, value); }
        public Brush Fill { get => (Brush)GetValue(FillProperty); set => SetValue(FillProperty, value); }
    }

    public class ConnectorBase : Control, INotifyPropertyChanged
    {
        private readonly Canvas _canvas = new Canvas();
        private readonly Path _line = new Path();
        private readonly Path _headDecorator = new Path();
        private readonly Path _tailDecorator = new Path();
        private readonly ContentPresenter _label = new ContentPresenter();
        private readonly TextBlock _labelText = new TextBlock();
        private IShape _headNode, _tailNode;
        private ConnectionPort _headPort, _tailPort;
        private LineStyle _lineStyle;
        private DecoratorStyle _headDecoratorStyle, _tailDecoratorStyle;
        private double _tailDecoratorAngle = double.NaN;
        private bool _notifying;

        public static readonly DependencyProperty AllowDeleteProperty = DependencyProperty.Register(nameof(AllowDelete), typeof(bool), typeof(ConnectorBase), new PropertyMetadata(true));

        public event PropertyChangedEventHandler PropertyChanged;

        public ConnectorBase()
        {
            _canvas.Children.Add(_line);
            _canvas.Children.Add(_headDecorator);
            _canvas.Children.Add(_tailDecorator);
            _canvas.Children.Add(_label);
            AddVisualChild(_canvas);
            LineStyle = new LineStyle();
            HeadDecoratorStyle = new DecoratorStyle();
            TailDecoratorStyle = new DecoratorStyle();
        }

        protected override int VisualChildrenCount => 1;
        protected override Visual GetVisualChild(int index) => _canvas;
        protected override Size MeasureOverride(Size constraint) { _canvas.Measure(constraint); return new Size(); }
        protected override Size ArrangeOverride(Size arrangeSize) { _canvas.Arrange(new Rect(arrangeSize)); return arrangeSize; }

        protected void OnPropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

        #region Ends
        public IShape HeadNode
        {
            get => _headNode;
            set { Unlink(); Watch(_headNode, false); _headNode = value; Watch(value, true); Link(); UpdateConnectorPathGeometry(); }
        }

        public IShape TailNode
        {
            get => _tailNode;
            set { Unlink(); Watch(_tailNode, false); _tailNode = value; Watch(value, true); Link(); UpdateConnectorPathGeometry(); }
        }

        public ConnectionPort ConnectionHeadPort { get => _headPort; set { _headPort = value; UpdateConnectorPathGeometry(); } }
        public ConnectionPort ConnectionTailPort { get => _tailPort; set { _tailPort = value; UpdateConnectorPathGeometry(); } }

        private void Watch(IShape shape, bool on)
        {
            if (shape is Node node)
            {
                if (on) node.Moved += Node_Moved;
                else node.Moved -= Node_Moved;
            }
        }

        private void Node_Moved(object sender, EventArgs e) => UpdateConnectorPathGeometry();

        /// <summary>Records this connector in its nodes' edge lists and the head-to-tail relation.</summary>
        internal void Link()
        {
            _headNode?.Edges.AddOnce(this);
            _headNode?.OutEdges.AddOnce(this);
            _tailNode?.Edges.AddOnce(this);
            _tailNode?.InEdges.AddOnce(this);
            if (_headNode == null || _tailNode == null) return;
            _tailNode.Parents.AddOnce(_headNode);
            _headNode.OutNeighbors.AddOnce(_tailNode);
            _tailNode.InNeighbors.AddOnce(_headNode);
            (_headNode as Node)?.Neighbors.AddOnce(_tailNode);
            (_tailNode as Node)?.Neighbors.AddOnce(_headNode);
        }

        /// <summary>Takes this connector and its head-to-tail relation back out of its nodes.</summary>
        internal void Unlink()
        {
            foreach (var node in new[] { _headNode, _tailNode })
            {
                node?.Edges.Remove(this);
                node?.InEdges.Remove(this);
                node?.OutEdges.Remove(this);
            }
            if (_headNode == null || _tailNode == null) return;
            _tailNode.Parents.Remove(_headNode);
            _headNode.OutNeighbors.Remove(_tailNode);
            _tailNode.InNeighbors.Remove(_headNode);
            (_headNode as Node)?.Neighbors.Remove(_tailNode);
            (_tailNode as Node)?.Neighbors.Remove(_headNode);
        }
        #endregion

        #region Appearance
        private ConnectorType _connectorType = ConnectorType.Straight;
        public ConnectorType ConnectorType { get => _connectorType; set { _connectorType = value; UpdateConnectorPathGeometry(); } }

        private DecoratorShape _headDecoratorShape = DecoratorShape.None, _tailDecoratorShape = DecoratorShape.Arrow;
        public DecoratorShape HeadDecoratorShape { get => _headDecoratorShape; set { _headDecoratorShape = value; UpdateConnectorPathGeometry(); } }
        public DecoratorShape TailDecoratorShape { get => _tailDecoratorShape; set { _tailDecoratorShape = value; UpdateConnectorPathGeometry(); } }

        public LineStyle LineStyle
        {
            get => _lineStyle;
            set
            {
                _lineStyle = value;
                _line.SetBinding(Shape.StrokeProperty, new Binding(nameof(LineStyle.Stroke)) { Source = value });
                _line.SetBinding(Shape.StrokeThicknessProperty, new Binding(nameof(LineStyle.StrokeThickness)) { Source = value });
            }
        }

        public DecoratorStyle HeadDecoratorStyle { get => _headDecoratorStyle; set { _headDecoratorStyle = value; BindDecorator(_headDecorator, value); } }
        public DecoratorStyle TailDecoratorStyle { get => _tailDecoratorStyle; set { _tailDecoratorStyle = value; BindDecorator(_tailDecorator, value); } }

        private static void BindDecorator(Path path, DecoratorStyle style)
        {
            path.SetBinding(Shape.StrokeProperty, new Binding(nameof(DecoratorStyle.Stroke)) { Source = style });
            path.SetBinding(Shape.FillProperty, new Binding(nameof(DecoratorStyle.Fill)) { Source = style });
        }

        public bool AllowDelete { get => (bool)GetValue(AllowDeleteProperty); set => SetValue(AllowDeleteProperty, value); }
        public bool IsLabelEditable { get; set; } = true;
        #endregion

        #region Label
        private string _labelValue;
        private Brush _labelForeground = Brushes.Black, _labelBackground;
        private FontWeight _labelFontWeight = FontWeights.Normal;
        private HorizontalAlignment _labelHorizontalAlignment = HorizontalAlignment.Center, _labelTemplateHorizontalAlignment = HorizontalAlignment.Center;
        private VerticalAlignment _labelVerticalAlignment = VerticalAlignment.Center;
        private Visibility _labelVisibility = Visibility.Visible;
        private DataTemplate _labelTemplate;
        private LabelOrientation _labelTemplateOrientation = LabelOrientation.RadialInward;

        public string Label { get => _labelValue; set { _labelValue = value; OnPropertyChanged(nameof(Label)); UpdateLabel(); } }
        public Brush LabelForeground { get => _labelForeground; set { _labelForeground = value; UpdateLabel(); } }
        public Brush LabelBackground { get => _labelBackground; set { _labelBackground = value; UpdateLabel(); } }
        public FontWeight LabelFontWeight { get => _labelFontWeight; set { _labelFontWeight = value; UpdateLabel(); } }
        public HorizontalAlignment LabelHorizontalAlignment { get => _labelHorizontalAlignment; set { _labelHorizontalAlignment = value; UpdateLabel(); } }
        public VerticalAlignment LabelVerticalAlignment { get => _labelVerticalAlignment; set { _labelVerticalAlignment = value; UpdateLabel(); } }
        public Visibility LabelVisibility { get => _labelVisibility; set { _labelVisibility = value; UpdateLabel(); } }
        /// <summary>Template shown instead of the text label; it is shown whatever LabelVisibility says.</summary>
        public DataTemplate LabelTemplate { get => _labelTemplate; set { _labelTemplate = value; UpdateLabel(); } }
        public HorizontalAlignment LabelTemplateHorizontalAlignment { get => _labelTemplateHorizontalAlignment; set { _labelTemplateHorizontalAlignment = value; UpdateLabel(); } }
        /// <summary>None hides the label template.</summary>
        public LabelOrientation LabelTemplateOrientation { get => _labelTemplateOrientation; set { _labelTemplateOrientation = value; UpdateLabel(); } }

        private void UpdateLabel()
        {
            bool template = _labelTemplate != null && _labelTemplateOrientation != LabelOrientation.None;
            if (template)
            {
                _label.ContentTemplate = _labelTemplate;
                _label.Content = _labelValue ?? string.Empty;
            }
            else
            {
                _labelText.Text = _labelValue;
                _labelText.Foreground = _labelForeground;
                _labelText.Background = _labelBackground;
                _labelText.FontWeight = _labelFontWeight;
                _label.ContentTemplate = null;
                _label.Content = _labelText;
            }
            _label.Visibility = template || (_labelVisibility == Visibility.Visible && !string.IsNullOrEmpty(_labelValue)) ? Visibility.Visible : Visibility.Collapsed;
            PlaceLabel();
        }

        private void PlaceLabel()
        {
            if (_label.Visibility != Visibility.Visible || _line.Data == null) return;
            HorizontalAlignment along = _labelTemplate != null ? _labelTemplateHorizontalAlignment : _labelHorizontalAlignment;
            double t = along == HorizontalAlignment.Left ? 0.2 : along == HorizontalAlignment.Right ? 0.8 : 0.5;
            Point a = HeadDecoratorPosition, b = TailDecoratorPosition;
            _label.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            Size s = _label.DesiredSize;
            double dy = _labelVerticalAlignment == VerticalAlignment.Top ? -s.Height : _labelVerticalAlignment == VerticalAlignment.Bottom ? 0 : -s.Height / 2;
            Canvas.SetLeft(_label, a.X + (b.X - a.X) * t - s.Width / 2);
            Canvas.SetTop(_label, a.Y + (b.Y - a.Y) * t + dy);
        }
        #endregion

        #region Geometry
        public Point HeadDecoratorPosition { get; private set; }
        public Point TailDecoratorPosition { get; private set; }
        /// <summary>Direction of the line where it meets the tail, in degrees.</summary>
        public double TailDecoratorAngle => _tailDecoratorAngle;

        /// <summary>A loose end being dragged by the user (see DiagramView).</summary>
        internal Point? LooseEnd { get; set; }

        /// <summary>Recomputes the path from the current nodes, ports and connector type.</summary>
        public virtual void UpdateConnectorPathGeometry()
        {
            if (!BuildGeometry()) return;
            double angle = Math.Atan2(TailDecoratorPosition.Y - HeadDecoratorPosition.Y, TailDecoratorPosition.X - HeadDecoratorPosition.X) * 180 / Math.PI;
            if (!_notifying && !angle.Equals(_tailDecoratorAngle))
            {
                _tailDecoratorAngle = angle;
                // Listeners may move the ports in answer, so the path is built once more after them.
                _notifying = true;
                try { OnPropertyChanged(nameof(TailDecoratorAngle)); }
                finally { _notifying = false; }
                BuildGeometry();
            }
        }

        private static Rect Bounds(IShape shape)
        {
            Size size = shape is Node node ? node.LayoutSize : new Size(shape.ActualWidth, shape.ActualHeight);
            return new Rect(shape.OffsetX, shape.OffsetY, size.Width, size.Height);
        }

        private static Point Centre(Rect r) => new Point(r.X + r.Width / 2, r.Y + r.Height / 2);

        private static Point EndPoint(IShape shape, ConnectionPort port, Point towards)
        {
            if (port != null && port.Node == shape) return port.Position;
            Rect r = Bounds(shape);
            bool t = false, b = false, l = false, rr = false;
            Point p = GetLineIntersect(null, Centre(r), towards, r, ref t, ref b, ref l, ref rr, ConnectorType.Straight);
            return t || b || l || rr ? p : Centre(r);
        }

        private bool BuildGeometry()
        {
            if ((_headNode == null && LooseEnd == null) || (_tailNode == null && LooseEnd == null)) { _line.Data = null; _headDecorator.Data = _tailDecorator.Data = null; return false; }
            Point hc = _headNode != null ? (_headPort?.Node == _headNode ? _headPort.Position : Centre(Bounds(_headNode))) : LooseEnd.Value;
            Point tc = _tailNode != null ? (_tailPort?.Node == _tailNode ? _tailPort.Position : Centre(Bounds(_tailNode))) : LooseEnd.Value;
            Point a = _headNode != null ? EndPoint(_headNode, _headPort, tc) : hc;
            Point b = _tailNode != null ? EndPoint(_tailNode, _tailPort, hc) : tc;
            HeadDecoratorPosition = a;
            TailDecoratorPosition = b;

            var figure = new PathFigure { StartPoint = a };
            Point beforeTail = a, afterHead = b;
            bool vertical = Math.Abs(b.Y - a.Y) > Math.Abs(b.X - a.X);
            switch (_connectorType)
            {
                case ConnectorType.Orthogonal:
                    Point m1 = vertical ? new Point(a.X, (a.Y + b.Y) / 2) : new Point((a.X + b.X) / 2, a.Y);
                    Point m2 = vertical ? new Point(b.X, (a.Y + b.Y) / 2) : new Point((a.X + b.X) / 2, b.Y);
                    figure.Segments.Add(new PolyLineSegment(new[] { m1, m2, b }, true));
                    afterHead = m1; beforeTail = m2;
                    break;
                case ConnectorType.Bezier:
                    Point c1 = vertical ? new Point(a.X, (a.Y + b.Y) / 2) : new Point((a.X + b.X) / 2, a.Y);
                    Point c2 = vertical ? new Point(b.X, (a.Y + b.Y) / 2) : new Point((a.X + b.X) / 2, b.Y);
                    figure.Segments.Add(new BezierSegment(c1, c2, b, true));
                    afterHead = c1; beforeTail = c2;
                    break;
                default:
                    figure.Segments.Add(new LineSegment(b, true));
                    break;
            }
            _line.Data = new PathGeometry(new[] { figure });
            _headDecorator.Data = Decorator(_headDecoratorShape, a, afterHead);
            _tailDecorator.Data = Decorator(_tailDecoratorShape, b, beforeTail);
            PlaceLabel();
            return true;
        }

        /// <summary>The decorator at <paramref name="end"/>, pointing away from <paramref name="from"/>.</summary>
        private static Geometry Decorator(DecoratorShape shape, Point end, Point from)
        {
            const double size = 8;
            switch (shape)
            {
                case DecoratorShape.Circle:
                    return new EllipseGeometry(end, size / 2, size / 2);
                case DecoratorShape.Arrow:
                    Vector d = end - from;
                    if (d.Length < 0.001) return null;
                    d.Normalize();
                    Vector n = new Vector(-d.Y, d.X);
                    Point back = end - d * size;
                    var figure = new PathFigure { StartPoint = end, IsClosed = true, IsFilled = true };
                    figure.Segments.Add(new PolyLineSegment(new[] { back + n * size / 2, back - n * size / 2 }, true));
                    return new PathGeometry(new[] { figure });
                default:
                    return null;
            }
        }

        /// <summary>
        /// Where the segment from <paramref name="start"/> to <paramref name="end"/> crosses the edge of
        /// <paramref name="rect"/>; the flag of the edge it crosses is set. Of several crossings the one
        /// nearest <paramref name="end"/> is taken. With no crossing no flag is set and the node position
        /// (or start) is returned.
        /// </summary>
        public static Point GetLineIntersect(NodeInfo nodeInfo, Point start, Point end, Rect rect,
            ref bool topIntersect, ref bool botIntersect, ref bool leftIntersect, ref bool rightIntersect, ConnectorType connectorType)
        {
            Point best = nodeInfo != null ? nodeInfo.Position : start;
            double bestT = double.NegativeInfinity;
            int edge = -1;
            Vector d = end - start;
            for (int i = 0; i < 4; i++)
            {
                bool horizontal = i < 2;
                double fixedValue = i == 0 ? rect.Top : i == 1 ? rect.Bottom : i == 2 ? rect.Left : rect.Right;
                double denom = horizontal ? d.Y : d.X;
                if (Math.Abs(denom) < 1e-12) continue;
                double t = (fixedValue - (horizontal ? start.Y : start.X)) / denom;
                if (t < 0 || t > 1) continue;
                Point p = start + d * t;
                double along = horizontal ? p.X : p.Y;
                if (along < (horizontal ? rect.Left : rect.Top) - 1e-9 || along > (horizontal ? rect.Right : rect.Bottom) + 1e-9) continue;
                if (t > bestT) { bestT = t; best = p; edge = i; }
            }
            topIntersect = edge == 0;
            botIntersect = edge == 1;
            leftIntersect = edge == 2;
            rightIntersect = edge == 3;
            return best;
        }
        #endregion
    }

    public class LineConnector : ConnectorBase
    {
        public LineConnector() { }

        public LineConnector(DiagramView view) { }

        public LineConnector(Node source, Node sink, DiagramView view) : this(view)
        {
            HeadNode = source;
            TailNode = sink;
        }
    }
}
