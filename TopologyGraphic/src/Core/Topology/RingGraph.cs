/*
 * TopologyGraph that also carries a ring identifier, RingID.
 */
using IXNEREN.Share;

namespace TopologyGraphic.Core.Topology
{
    public class RingGraph : TopologyGraph
    {
        public RingGraph()
        { }

        public int RingID { get; set; }
    }
}
