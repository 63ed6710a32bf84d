/*
 * Treats two connectors as equal when they join the same two nodes in either direction, ignoring
 * ports. The hash is the XOR of the two node hashes, so both directions hash alike. A null
 * argument makes Equals false and hashes to 0.
 */
using System;
using System.Collections.Generic;

namespace TopologyGraphic.ExtSyncfusion.Connectors
{
    public class MyLineComparer : IEqualityComparer<MyLineConnector>
    {
        public bool Equals(MyLineConnector x, MyLineConnector y)
        {
            if (Object.ReferenceEquals(x, null) || Object.ReferenceEquals(y, null))
            { return false; }
            if ((Object.Equals(x.HeadNode, y.HeadNode) && Object.Equals(x.TailNode, y.TailNode)) ||
                (Object.Equals(x.HeadNode, y.TailNode) && Object.Equals(x.TailNode, y.HeadNode)))
            {

                return true;
            }
            return false;
        }

        public int GetHashCode(MyLineConnector obj)
        {
            if (Object.ReferenceEquals(obj, null))
            { return 0; }

            int nodeAHash = obj.HeadNode == null ? 0 : obj.HeadNode.GetHashCode();
            int nodeBHash = obj.TailNode == null ? 0 : obj.TailNode.GetHashCode();

            return nodeAHash ^ nodeBHash;

        }
    }
}
