// Stand-in for the Syncfusion WPF diagram library: the model, holding the nodes and connectors of a
// diagram and the settings its layouts read. Connectors added to the model are recorded in their
// nodes' edge lists; removed ones are taken out again.
using System.Collections.Specialized;
using System.Linq;

namespace Syncfusion.Windows.Diagram
{
    public class DiagramModel
    {
        public DiagramModel()
        {
            Connections.CollectionChanged += Connections_CollectionChanged;
            Connections.Cleared += old => { foreach (var c in old.OfType<ConnectorBase>()) c.Unlink(); };
        }

        private void Connections_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (var c in e.OldItems.OfType<ConnectorBase>()) c.Unlink();
            if (e.NewItems != null)
                foreach (var c in e.NewItems.OfType<ConnectorBase>()) c.Link();
        }

        public CollectionExt Nodes { get; } = new CollectionExt();
        public CollectionExt Connections { get; } = new CollectionExt();

        /// <summary>The node a tree layout starts from; with none, nodes without incoming edges are roots.</summary>
        public IShape LayoutRoot { get; set; }

        public LayoutType LayoutType { get; set; }
        public LayoutVerticalAlignment LayoutVerticalAlignment { get; set; }
        /// <summary>Lay nodes out by their own sizes rather than by the largest one.</summary>
        public bool EnableLayoutWithVariedSizes { get; set; }
        /// <summary>Distance between the levels of a tree.</summary>
        public double HorizontalSpacing { get; set; } = 30;
        /// <summary>Distance between neighbouring nodes of one level.</summary>
        public double VerticalSpacing { get; set; } = 30;
        /// <summary>Extra distance between neighbouring subtrees.</summary>
        public double SpaceBetweenSubTrees { get; set; } = 20;
    }
}
