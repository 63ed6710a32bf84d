/*
 * Treats two connectors as equal when they join the same two nodes in either direction and the
 * ports on matching ends agree. A null port and an empty port count as the same "no port", and
 * neither matches a named port. The static overload runs the same test with the first connector's
 * nodes and ports passed in directly. The hash XORs node and port hashes, so a reversed connector
 * hashes the same as the original.
 */
using Syncfusion.Windows.Diagram;
using System;
using System.Collections.Generic;

namespace TopologyGraphic.ExtSyncfusion.Connectors
{
    public class IxnerenLineComparer : IEqualityComparer<IxnerenLineConnector>
    {
        #region IEqualityComparer<IxnerenLineConnector> Members
        /// <summary>
        /// Compares x first against y as given and then against y reversed. Example: x = A(port
        /// "p1") to B(""), y = B("") to A("p1"): the first pass fails on the nodes, the second pass
        /// pairs A/"p1" and B/"" and returns true. A null on either side gives false, even when
        /// both are null.
        /// </summary>
        public bool Equals(IxnerenLineConnector x, IxnerenLineConnector y)
        {
            if (Object.ReferenceEquals(x, null) || Object.ReferenceEquals(y, null))
            { return false; }
            IShape nodeA = null, nodeB = null;
            String portA = null, portB = null;
            for (int i = 0; i < 2; i++)
            {
                switch (i)
                {
                    case 0: { nodeA = y.HeadNode; nodeB = y.TailNode; portA = y.HeadPort; portB = y.TailPort; } break;
                    case 1: { nodeA = y.TailNode; nodeB = y.HeadNode; portA = y.TailPort; portB = y.HeadPort; } break;
                }

                if (Object.Equals(x.HeadNode, nodeA) && Object.Equals(x.TailNode, nodeB))
                {
                    // A named port on x must equal the other port exactly, by string value. An
                    // empty or null port on x needs the other port to be empty or null too. A
                    // mismatch moves on to the reversed pass.
                    if (x.HeadPort != null && x.HeadPort != "")
                    {
                        if (x.HeadPort != portA)
                            continue;
                    }
                    else
                        if (portA != null && portA != "")
                            continue;

                    if (x.TailPort != null && x.TailPort != "")
                    {
                        if (x.TailPort != portB )
                            continue;
                    }
                    else
                        if (portB != null && portB != "")
                            continue;

                    return true;
                }
            }

            return false;
        }

        public static bool Equals(IShape XnodeA, IShape XnodeB, String XportA, String XportB, IxnerenLineConnector y)
        {
            // The X nodes are compared with their own Equals, so they are rejected up front when
            // null; the nodes of y may be null.
            if (Object.ReferenceEquals(XnodeA, null) || Object.ReferenceEquals(XnodeB, null) || Object.ReferenceEquals(y, null))
            { return false; }
            IShape nodeA = null, nodeB = null;
            String portA = null, portB = null;
            for (int i = 0; i < 2; i++)
            {
                switch (i)
                {
                    case 0: { nodeA = y.HeadNode; nodeB = y.TailNode; portA = y.HeadPort; portB = y.TailPort; } break;
                    case 1: { nodeA = y.TailNode; nodeB = y.HeadNode; portA = y.TailPort; portB = y.HeadPort; } break;
                }

                if (XnodeA.Equals(nodeA) && XnodeB.Equals(nodeB))
                {
                    if (XportA != null && XportA != "")
                    {
                        if (XportA != portA)
                            continue;
                    }
                    else
                        if (portA != null && portA != "")
                            continue;

                    if (XportB != null && XportB != "")
                    {
                        if (XportB != portB)
                            continue;
                    }
                    else
                        if (portB != null && portB != "")
                            continue;

                    return true;
                }
            }

            return false;
        }

        public int GetHashCode(IxnerenLineConnector obj)
        {
            if (Object.ReferenceEquals(obj, null))
            { return 0; }

            int nodeAHash = obj.HeadNode == null ? 0 : obj.HeadNode.GetHashCode();
            int nodeBHash = obj.TailNode == null ? 0 : obj.TailNode.GetHashCode();
            // Null and empty ports both hash to 0, which agrees with Equals treating them alike.
            int portAHash = obj.HeadPort == null ? 0 : (obj.HeadPort != "" ? obj.HeadPort.GetHashCode() : 0);
            int portBHash = obj.TailPort == null ? 0 : (obj.TailPort != "" ? obj.TailPort.GetHashCode() : 0);

            // XOR does not depend on operand order, so swapping head with tail, together with
            // their ports, gives the same hash.
            return nodeAHash ^ nodeBHash ^ portAHash ^ portBHash;
        }

        #endregion IEqualityComparer<IxnerenLineConnector> Members
    }
}
