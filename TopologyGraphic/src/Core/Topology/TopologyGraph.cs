/*
 * Graph of WireConnection edges that refuses duplicate wires before handing an edge to the base
 * Graph, and finds an edge by its line connector.
 */
using System.Linq;
using IXNEREN.Share;
using TopologyGraphic.ExtSyncfusion;

namespace TopologyGraphic.Core.Topology
{
    public class TopologyGraph : Graph
    {
        public void AddEdge(WireConnection edge)
        {
            foreach (var e in Edges.OfType<WireConnection>())
            {
                // The stored edge's Orientation decides the match: when true, head and tail must
                // match in order; otherwise either direction counts, with ports paired the same
                // way, so stored A:p1-B:p2 and new B:p2-A:p1 are the same wire.
                if (e.Orientation == true)
                {
                    if (e.Head != edge.Head || e.Tail != edge.Tail) continue;
                    // Once the endpoints match, a null port on the stored edge or a null endpoint
                    // on the new one drops the new edge without adding it.
                    if (e.HeadPort==null || e.TailPort==null || edge.Head==null || edge.Tail==null)
                        return;;

                    if(e.HeadPort.Equals(edge.HeadPort)==false ||e.TailPort.Equals(edge.TailPort)==false)
                        continue;
                    return;
                }
                else
                {
                    if (e.Head == edge.Head && e.Tail == edge.Tail || e.Head == edge.Tail && e.Tail == edge.Head)
                    {
                        if (e.HeadPort == null || e.TailPort == null || edge.Head == null || edge.Tail == null)
                            return;

                        if (e.HeadPort.Equals(edge.HeadPort) && e.TailPort.Equals(edge.TailPort) ||
                            e.HeadPort.Equals(edge.TailPort) && e.TailPort.Equals(edge.HeadPort))
                            return;
                    }
                }
            }

            // The IEdge cast selects the base overload instead of recursing into this one.
            AddEdge((IEdge) edge);
        }

        public void Clear()
        {
            Nodes.Clear();
            Edges.Clear();
        }

        public WireConnection GetEdge(IxnerenLineConnector ixnerenLineConnector)
        {
            return Edges.OfType<WireConnection>().Where(x => (x.LineConnector != null) && x.LineConnector.Equals(ixnerenLineConnector)).SingleOrDefault();
        }

        public TopologyGraph()
        { }
    }
}
