// Stand-in for the Syncfusion WPF diagram library: the tree layouts. Both build a spanning tree of
// the model's nodes over the edges their connectors recorded (from the model's LayoutRoot, else from
// every node without incoming edges) and then place the nodes: HierarchicalTreeLayout in levels from
// top to bottom, RadialTreeLayout in rings around the root.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Syncfusion.Windows.Diagram
{
    public abstract class TreeLayoutBase
    {
        protected TreeLayoutBase(DiagramModel model, DiagramView view)
        {
            Model = model;
            View = view;
        }

        public DiagramModel Model { get; }
        public DiagramView View { get; }

        /// <summary>Children of each node in the spanning tree, and the roots in order.</summary>
        protected Dictionary<Node, List<Node>> Tree { get; private set; }
        protected List<Node> Roots { get; private set; }

        protected void BuildTree()
        {
            var nodes = Model.Nodes.OfType<Node>().Where(n => !(n is Group) && n.Visibility != Visibility.Collapsed || n == Model.LayoutRoot).ToList();
            var inModel = new HashSet<Node>(nodes);
            Tree = nodes.ToDictionary(n => n, n => new List<Node>());
            Roots = new List<Node>();
            var seen = new HashSet<Node>();
            IEnumerable<Node> starts = nodes.Where(n => n == Model.LayoutRoot)
                .Concat(nodes.Where(n => !n.InEdges.OfType<ConnectorBase>().Any(c => c.HeadNode is Node h && h != n && inModel.Contains(h))))
                .Concat(nodes);
            foreach (var start in starts)
            {
                if (!seen.Add(start)) continue;
                Roots.Add(start);
                var queue = new Queue<Node>();
                queue.Enqueue(start);
                while (queue.Count > 0)
                {
                    var node = queue.Dequeue();
                    // Edges count in both directions, so a link drawn against the tree still joins it.
                    foreach (var c in node.Edges.OfType<ConnectorBase>())
                    {
                        var other = (c.HeadNode == node ? c.TailNode : c.HeadNode) as Node;
                        if (other == null || !inModel.Contains(other) || !seen.Add(other)) continue;
                        Tree[node].Add(other);
                        queue.Enqueue(other);
                    }
                }
            }
        }

        public abstract void RefreshLayout();
    }

    public class HierarchicalTreeLayout : TreeLayoutBase
    {
        public HierarchicalTreeLayout(DiagramModel model, DiagramView view) : base(model, view) { }

        private readonly Dictionary<Node, double> _width = new Dictionary<Node, double>();

        public override void RefreshLayout()
        {
            BuildTree();
            _width.Clear();
            double left = View?.PageMargin.Left ?? 0, top = View?.PageMargin.Top ?? 0;
            foreach (var root in Roots)
            {
                Place(root, left, top);
                left += _width[root] + Model.SpaceBetweenSubTrees;
            }
            View?.Page.InvalidateMeasure();
        }

        private double Width(Node node)
        {
            if (_width.TryGetValue(node, out double w)) return w;
            var children = Tree[node];
            double sum = children.Sum(Width) + Math.Max(0, children.Count - 1) * (Model.VerticalSpacing + Model.SpaceBetweenSubTrees);
            return _width[node] = Math.Max(node.LayoutSize.Width, sum);
        }

        /// <summary>Places the subtree of <paramref name="node"/> in the band starting at <paramref name="left"/>, its root centred above its children.</summary>
        private void Place(Node node, double left, double top)
        {
            double width = Width(node);
            Size size = node.LayoutSize;
            node.OffsetX = left + (width - size.Width) / 2;
            node.OffsetY = top;
            var children = Tree[node];
            if (children.Count == 0) return;
            double childTop = top + size.Height + Model.HorizontalSpacing;
            double used = children.Sum(Width) + (children.Count - 1) * (Model.VerticalSpacing + Model.SpaceBetweenSubTrees);
            double x = left + (width - used) / 2;
            foreach (var child in children)
            {
                Place(child, x, childTop);
                x += Width(child) + Model.VerticalSpacing + Model.SpaceBetweenSubTrees;
            }
        }
    }

    public class RadialTreeLayout : TreeLayoutBase
    {
        public RadialTreeLayout(DiagramModel model, DiagramView view) : base(model, view) { }

        private readonly Dictionary<Node, int> _leaves = new Dictionary<Node, int>();

        public override void RefreshLayout()
        {
            BuildTree();
            _leaves.Clear();
            if (Roots.Count == 0) return;
            // The ring distance fits the largest node plus the spacing between levels. Several roots
            // (parts not joined to each other) stand on the first ring around an empty centre.
            double step = Tree.Keys.Max(n => Math.Max(n.LayoutSize.Width, n.LayoutSize.Height)) + Math.Max(Model.VerticalSpacing, Model.HorizontalSpacing);
            int firstRing = Roots.Count == 1 ? 0 : 1;
            double radius = step * (Roots.Max(Depth) - 1 + firstRing);
            double margin = View?.PageMargin.Left ?? 0;
            var centre = new Point(margin + radius + step / 2, margin + radius + step / 2);
            double start = 0, total = Roots.Sum(Leaves);
            foreach (var root in Roots)
            {
                double sweep = 2 * Math.PI * Leaves(root) / total;
                Centre(root, Along(centre, step * firstRing, start + sweep / 2));
                Place(root, centre, firstRing + 1, start, sweep, step);
                start += sweep;
            }
            View?.Page.InvalidateMeasure();
        }

        private int Depth(Node node) => 1 + (Tree[node].Count == 0 ? 0 : Tree[node].Max(Depth));

        private int Leaves(Node node)
        {
            if (_leaves.TryGetValue(node, out int n)) return n;
            return _leaves[node] = Tree[node].Count == 0 ? 1 : Tree[node].Sum(Leaves);
        }

        private static Point Along(Point centre, double radius, double angle) => new Point(centre.X + radius * Math.Cos(angle), centre.Y + radius * Math.Sin(angle));

        private static void Centre(Node node, Point p)
        {
            Size s = node.LayoutSize;
            node.OffsetX = p.X - s.Width / 2;
            node.OffsetY = p.Y - s.Height / 2;
        }

        /// <summary>Spreads the children of <paramref name="node"/> over its sector, each by its leaf count, on the next ring.</summary>
        private void Place(Node node, Point centre, int level, double start, double sweep, double step)
        {
            int total = Tree[node].Sum(Leaves);
            foreach (var child in Tree[node])
            {
                double part = sweep * Leaves(child) / total;
                Centre(child, Along(centre, step * level, start + part / 2));
                Place(child, centre, level + 1, start, part, step);
                start += part;
            }
        }
    }
}
