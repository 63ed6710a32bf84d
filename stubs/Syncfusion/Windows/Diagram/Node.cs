// Stand-in for the Syncfusion WPF diagram library: nodes (IShape, Node, Group), their connection
// ports and NodeInfo. A node is a ContentControl placed on the DiagramPage at OffsetX/OffsetY; it
// keeps the graph bookkeeping (edges, parents, neighbours) that connectors and layouts use.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Syncfusion.Windows.Diagram
{
    public interface IShape
    {
        double OffsetX { get; set; }
        double OffsetY { get; set; }
        double ActualWidth { get; }
        double ActualHeight { get; }
        /// <summary>Tree children recorded by the caller; null until set.</summary>
        CollectionExt Children { get; set; }
        CollectionExt Parents { get; }
        CollectionExt Edges { get; }
        CollectionExt InEdges { get; }
        CollectionExt OutEdges { get; }
        CollectionExt InNeighbors { get; }
        CollectionExt OutNeighbors { get; }
        IShape ParentNode { get; set; }
    }

    public class Node : ContentControl, IShape
    {
        static Node()
        {
            var grid = new FrameworkElementFactory(typeof(Grid));
            var path = new FrameworkElementFactory(typeof(Path));
            // Every node's outline is this unit rectangle stretched over the node, and Shape is
            // never read, whereas Syncfusion draws the outline that the node's Shape names.
            path.SetValue(Path.DataProperty, new RectangleGeometry(new Rect(0, 0, 1, 1)));
            path.SetValue(Path.StretchProperty, Stretch.Fill);
            path.SetBinding(StyleProperty, Templated(nameof(CustomPathStyle)));
            grid.AppendChild(path);
            var border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            border.SetValue(Border.BorderBrushProperty, new TemplateBindingExtension(BorderBrushProperty));
            border.SetValue(Border.BorderThicknessProperty, new TemplateBindingExtension(BorderThicknessProperty));
            var content = new FrameworkElementFactory(typeof(ContentPresenter));
            content.SetValue(HorizontalAlignmentProperty, new TemplateBindingExtension(HorizontalContentAlignmentProperty));
            content.SetValue(VerticalAlignmentProperty, new TemplateBindingExtension(VerticalContentAlignmentProperty));
            border.AppendChild(content);
            grid.AppendChild(border);
            var label = new FrameworkElementFactory(typeof(TextBlock));
            // The label is a TextBlock that takes no mouse input, and nothing in this class reads
            // IsLabelEditable, so a label cannot be edited in place here, whereas Syncfusion lets
            // an editable node label be edited on the node.
            label.SetValue(IsHitTestVisibleProperty, false);
            label.SetValue(TextBlock.TextWrappingProperty, TextWrapping.Wrap);
            label.SetBinding(TextBlock.TextProperty, Templated(nameof(Label)));
            label.SetBinding(TextBlock.ForegroundProperty, Templated(nameof(LabelForeground)));
            label.SetBinding(TextBlock.FontWeightProperty, Templated(nameof(LabelFontWeight)));
            label.SetBinding(TextBlock.TextAlignmentProperty, Templated(nameof(LabelTextAlignment)));
            label.SetBinding(HorizontalAlignmentProperty, Templated(nameof(LabelHorizontalAlignment)));
            label.SetBinding(VerticalAlignmentProperty, Templated(nameof(LabelVerticalAlignment)));
            label.SetBinding(VisibilityProperty, Templated(nameof(LabelVisibility)));
            grid.AppendChild(label);
            var template = new ControlTemplate(typeof(Node)) { VisualTree = grid };
            template.Seal();
            TemplateProperty.OverrideMetadata(typeof(Node), new FrameworkPropertyMetadata(template));
        }

        static Binding Templated(string path) => new Binding(path) { RelativeSource = RelativeSource.TemplatedParent };

        public Node() : this(Guid.NewGuid()) { }

        public Node(Guid id)
        {
            ID = id;
            Ports.Add(new ConnectionPort(this));
            Ports.CollectionChanged += (s, e) => InvalidateVisual();
            SizeChanged += (s, e) => Moved?.Invoke(this, EventArgs.Empty);
        }

        public Guid ID { get; }

        /// <summary>Raised when the node moves or changes size, so its connectors follow it.</summary>
        internal event EventHandler Moved;

        public static readonly DependencyProperty OffsetXProperty = DependencyProperty.Register(nameof(OffsetX), typeof(double), typeof(Node),
            new PropertyMetadata(0d, (d, e) => { Canvas.SetLeft((UIElement)d, (double)e.NewValue); ((Node)d).Moved?.Invoke(d, EventArgs.Empty); }));
        public static readonly DependencyProperty OffsetYProperty = DependencyProperty.Register(nameof(OffsetY), typeof(double), typeof(Node),
            new PropertyMetadata(0d, (d, e) => { Canvas.SetTop((UIElement)d, (double)e.NewValue); ((Node)d).Moved?.Invoke(d, EventArgs.Empty); }));
        public static readonly DependencyProperty AllowDeleteProperty = DependencyProperty.Register(nameof(AllowDelete), typeof(bool), typeof(Node), new PropertyMetadata(true));
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(nameof(Label), typeof(string), typeof(Node));
        public static readonly DependencyProperty LabelForegroundProperty = DependencyProperty.Register(nameof(LabelForeground), typeof(Brush), typeof(Node), new PropertyMetadata(Brushes.Black));
        public static readonly DependencyProperty LabelFontWeightProperty = DependencyProperty.Register(nameof(LabelFontWeight), typeof(FontWeight), typeof(Node), new PropertyMetadata(FontWeights.Normal));
        public static readonly DependencyProperty LabelTextAlignmentProperty = DependencyProperty.Register(nameof(LabelTextAlignment), typeof(TextAlignment), typeof(Node), new PropertyMetadata(TextAlignment.Center));
        public static readonly DependencyProperty LabelHorizontalAlignmentProperty = DependencyProperty.Register(nameof(LabelHorizontalAlignment), typeof(HorizontalAlignment), typeof(Node), new PropertyMetadata(HorizontalAlignment.Center));
        public static readonly DependencyProperty LabelVerticalAlignmentProperty = DependencyProperty.Register(nameof(LabelVerticalAlignment), typeof(VerticalAlignment), typeof(Node), new PropertyMetadata(VerticalAlignment.Bottom));
        public static readonly DependencyProperty LabelVisibilityProperty = DependencyProperty.Register(nameof(LabelVisibility), typeof(Visibility), typeof(Node), new PropertyMetadata(Visibility.Visible));
        public static readonly DependencyProperty CustomPathStyleProperty = DependencyProperty.Register(nameof(CustomPathStyle), typeof(Style), typeof(Node));

        /// <summary>Left edge on the page.</summary>
        public double OffsetX { get => (double)GetValue(OffsetXProperty); set => SetValue(OffsetXProperty, value); }
        /// <summary>Top edge on the page.</summary>
        public double OffsetY { get => (double)GetValue(OffsetYProperty); set => SetValue(OffsetYProperty, value); }
        /// <summary>The centre of the node on the page.</summary>
        public Point Position => new Point(OffsetX + ActualWidth / 2, OffsetY + ActualHeight / 2);
        public bool AllowDelete { get => (bool)GetValue(AllowDeleteProperty); set => SetValue(AllowDeleteProperty, value); }
        public string Label { get => (string)GetValue(LabelProperty); set => SetValue(LabelProperty, value); }
        public Brush LabelForeground { get => (Brush)GetValue(LabelForegroundProperty); set => SetValue(LabelForegroundProperty, value); }
        public FontWeight LabelFontWeight { get => (FontWeight)GetValue(LabelFontWeightProperty); set => SetValue(LabelFontWeightProperty, value); }
        public TextAlignment LabelTextAlignment { get => (TextAlignment)GetValue(LabelTextAlignmentProperty); set => SetValue(LabelTextAlignmentProperty, value); }
        public HorizontalAlignment LabelHorizontalAlignment { get => (HorizontalAlignment)GetValue(LabelHorizontalAlignmentProperty); set => SetValue(LabelHorizontalAlignmentProperty, value); }
        public VerticalAlignment LabelVerticalAlignment { get => (VerticalAlignment)GetValue(LabelVerticalAlignmentProperty); set => SetValue(LabelVerticalAlignmentProperty, value); }
        public Visibility LabelVisibility { get => (Visibility)GetValue(LabelVisibilityProperty); set => SetValue(LabelVisibilityProperty, value); }
        /// <summary>Style of the Path that draws the node's Shape (stroke, fill).</summary>
        public Style CustomPathStyle { get => (Style)GetValue(CustomPathStyleProperty); set => SetValue(CustomPathStyleProperty, value); }
        public Shapes Shape { get; set; }

        private double _rotateAngle;
        public double RotateAngle
        {
            get => _rotateAngle;
            set { _rotateAngle = value; RenderTransformOrigin = new Point(0.5, 0.5); RenderTransform = new RotateTransform(value); }
        }

        private PortVisibility _portVisibility = PortVisibility.Auto;
        public PortVisibility PortVisibility { get => _portVisibility; set { _portVisibility = value; InvalidateVisual(); } }

        public bool AllowSelect { get; set; } = true;
        public bool AllowRotate { get; set; } = true;
        public bool AllowResize { get; set; } = true;
        public bool IsLabelEditable { get; set; } = true;
        /// <summary>Whether a connector being drawn may end on this node.</summary>
        public bool IsDragConnectionOver { get; set; } = true;
        /// <summary>Whether ports may be added to this node by the user.</summary>
        public bool AddConnectionPortEnabled { get; set; } = true;
        /// <summary>Level in a layered layout.</summary>
        public int Level { get; set; }

        private bool _isSelected;
        public bool IsSelected { get => _isSelected; internal set { _isSelected = value; InvalidateVisual(); } }

        public ObservableCollection<ConnectionPort> Ports { get; } = new ObservableCollection<ConnectionPort>();

        public CollectionExt Children { get; set; }
        public CollectionExt Parents { get; } = new CollectionExt();
        public CollectionExt Edges { get; } = new CollectionExt();
        public CollectionExt InEdges { get; } = new CollectionExt();
        public CollectionExt OutEdges { get; } = new CollectionExt();
        public CollectionExt Neighbors { get; } = new CollectionExt();
        public CollectionExt InNeighbors { get; } = new CollectionExt();
        public CollectionExt OutNeighbors { get; } = new CollectionExt();
        public IShape ParentNode { get; set; }

        /// <summary>Size for layout: the laid-out size, else the set size, else the measured one.</summary>
        internal Size LayoutSize
        {
            get
            {
                if (ActualWidth > 0 && ActualHeight > 0) return new Size(ActualWidth, ActualHeight);
                if (!double.IsNaN(Width) && !double.IsNaN(Height)) return new Size(Width, Height);
                Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                return DesiredSize;
            }
        }

        protected override void OnMouseEnter(System.Windows.Input.MouseEventArgs e) { base.OnMouseEnter(e); InvalidateVisual(); }
        protected override void OnMouseLeave(System.Windows.Input.MouseEventArgs e) { base.OnMouseLeave(e); InvalidateVisual(); }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            if (PortVisibility == PortVisibility.Visible || (PortVisibility == PortVisibility.Auto && IsMouseOver))
                foreach (ConnectionPort port in Ports)
                    dc.DrawEllipse(Brushes.White, new Pen(Brushes.Gray, 1), port.RelativePosition, 3, 3);
            // Selection draws only a dashed outline with no resize or rotate handles, and nothing
            // in this class reads AllowResize or AllowRotate, whereas Syncfusion shows handles on
            // a selected node for resizing and rotating it.
            if (IsSelected)
                dc.DrawRectangle(null, new Pen(Brushes.DodgerBlue, 1) { DashStyle = DashStyles.Dash }, new Rect(-2, -2, ActualWidth + 4, ActualHeight + 4));
        }
    }

    /// <summary>A node that gathers other nodes; the members keep their own positions.</summary>
    public class Group : Node
    {
        public CollectionExt NodeChildren { get; } = new CollectionExt();

        public void AddChild(Node node) => NodeChildren.AddOnce(node);

        public void RemoveChild(Node node) => NodeChildren.Remove(node);
    }

    /// <summary>A point on a node where connectors attach, kept relative to the node's top-left corner.</summary>
    public class ConnectionPort
    {
        private double _left = double.NaN, _top = double.NaN;

        public ConnectionPort() { }

        public ConnectionPort(Node node) { Node = node; }

        public ConnectionPort(Node node, Point position) : this(node)
        {
            _left = position.X;
            _top = position.Y;
        }

        public Node Node { get; set; }

        /// <summary>Distance from the node's left edge; NaN puts the port at the centre.</summary>
        public double Left { get => _left; set { _left = value; Node?.InvalidateVisual(); } }

        /// <summary>Distance from the node's top edge; NaN puts the port at the centre.</summary>
        public double Top { get => _top; set { _top = value; Node?.InvalidateVisual(); } }

        internal Point RelativePosition
        {
            get
            {
                Size size = Node?.LayoutSize ?? default(Size);
                return new Point(double.IsNaN(_left) ? size.Width / 2 : _left, double.IsNaN(_top) ? size.Height / 2 : _top);
            }
        }

        /// <summary>The port's position on the page.</summary>
        public Point Position
        {
            get
            {
                Point p = RelativePosition;
                return Node == null ? p : new Point(Node.OffsetX + p.X, Node.OffsetY + p.Y);
            }
        }
    }

    /// <summary>Position and size of a node, as the connector geometry helpers take them.</summary>
    public class NodeInfo
    {
        public double Left { get; set; }
        public double Top { get; set; }
        public Point Position { get; set; }
        public Size Size { get; set; }
    }
}
