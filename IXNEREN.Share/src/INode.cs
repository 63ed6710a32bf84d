/*
 * A graph node holding its state and a settable list of neighboring nodes.
 */
using System.Collections.Generic;

namespace IXNEREN.Share
{
    public interface INode
    {
        State State { get; set; }
        List<INode> Neighbors { get; set; }
    }
}
