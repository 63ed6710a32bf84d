/*
 * Describes a cloneable graph edge that links head and tail nodes at named ports and carries an
 * orientation and a state.
 */
using System;

namespace IXNEREN.Share
{
    public interface IEdge : ICloneable
    {
        INode Head { get; set; }
        string HeadPort { get; set; }

        INode Tail { get; set; }
        string TailPort { get; set; }

        INode GetNeighbor(INode node);

        bool Orientation { get; set; }

        State State { get; set; }
    }
}
