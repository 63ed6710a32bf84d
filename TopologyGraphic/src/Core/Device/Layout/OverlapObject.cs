/*
 * Tests one diagram node against every other node in a collection and records which sides of its
 * bounding rectangle touch or cross theirs, and which nodes did so. Five independent rectangle
 * tests run per neighbour: right, left, top, bottom and full containment. Because each test adds
 * its match separately, one neighbour can appear in overlappedList several times. Edges that only
 * touch count as overlap, since the comparisons use <= and >=.
 */
using Syncfusion.Windows.Diagram;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace TopologyGraphic.Core.Device.Layout
{
    public class OverlapObject
    {
        public bool LeftOverlap;
        public bool RightOverlap;
        public bool TopOverlap;
        public bool BottomOverlap;

        /// <summary>
        /// Gets one entry per test a neighbour matches, so the count is not the number of distinct
        /// overlapping nodes.
        /// </summary>
        public List<IShape> overlappedList = new List<IShape>();

        public OverlapObject()
        {
            LeftOverlap = false;
            RightOverlap = false;
            TopOverlap = false;
            BottomOverlap = false;
        }

        /// <summary>
        /// Items that are not Node are dropped by OfType, and testedNode itself is skipped via
        /// Equals. A fresh result is returned on every call, with all flags false if nothing
        /// matches.
        /// </summary>
        public static OverlapObject IsOverlap(IList nodesCollection, Node testedNode)
        {
            OverlapObject result = new OverlapObject();            

            IEnumerable<Node> nodes = nodesCollection.OfType<Node>();

            foreach (Node node in nodes)
            {
                if (!node.Equals(testedNode))
                {
                    // Right edge of testedNode lies within the neighbour's horizontal span.
                    // Example: tested X=0, W=50 and neighbour X=40, W=30 give 50>=40 and 50<70, so
                    // it matches when the vertical ranges meet.
                    if ((testedNode.OffsetX + testedNode.Width >= node.OffsetX) &&
                        (testedNode.OffsetX + testedNode.Width < node.OffsetX + node.Width) &&
                        (testedNode.OffsetY <= node.OffsetY + node.Height) &&
                       (testedNode.OffsetY + testedNode.Height >= node.OffsetY))
                    {                        
                        result.overlappedList.Add(node);
                        result.RightOverlap = true;
                    }
                    // Left edge of testedNode lies within the neighbour's span but strictly right
                    // of its left edge, so equal X values do not set LeftOverlap.
                    if (testedNode.OffsetX <= node.OffsetX + node.Width &&
                        testedNode.OffsetX > node.OffsetX &&
                        testedNode.OffsetY <= node.OffsetY + node.Height &&
                        testedNode.OffsetY + testedNode.Height >= node.OffsetY)
                    {                        
                        result.overlappedList.Add(node);
                        result.LeftOverlap = true;
                    }

                    // The same test as the left one, applied on the vertical axis to the top edge.
                    if (testedNode.OffsetY <= node.OffsetY + node.Height &&
                        testedNode.OffsetY > node.OffsetY &&
                        testedNode.OffsetX <= node.OffsetX + node.Width &&
                        testedNode.OffsetX + testedNode.Width >= node.OffsetX)
                    {                        
                        result.overlappedList.Add(node);
                        result.TopOverlap = true;
                    }

                    // The same test as the right one, applied on the vertical axis to the bottom
                    // edge.
                    if (testedNode.OffsetY + testedNode.Height >= node.OffsetY &&
                        testedNode.OffsetY + testedNode.Height < node.OffsetY + node.Height &&
                        testedNode.OffsetX <= node.OffsetX + node.Width &&
                        testedNode.OffsetX + testedNode.Width >= node.OffsetX)
                    {                        
                        result.overlappedList.Add(node);
                        result.BottomOverlap = true;
                    }

                    // testedNode fully encloses the neighbour, which the edge tests can miss, so
                    // all four flags are set.
                    if (testedNode.OffsetX <= node.OffsetX &&
                        testedNode.OffsetX + testedNode.Width >= node.OffsetX + node.Width &&
                        testedNode.OffsetY <= node.OffsetY &&
                        testedNode.OffsetY + testedNode.Height >= node.OffsetY + node.Height)
                    {
                        result.overlappedList.Add(node);
                        result.LeftOverlap = true;
                        result.RightOverlap = true;
                        result.TopOverlap = true;
                        result.BottomOverlap = true;
                    }
                }
            }

            return result;
        }

        public static OverlapObject IsOverlap(DiagramModel diagram, Node testedNode)
        {
            // Casts diagram.Nodes to IList and reuses the collection overload.
            return IsOverlap((IList)diagram.Nodes, testedNode);
        }
    }
}
