/*
 * Enumerates neighbor device kinds; Unknown is the zero default and is separate from None.
 */
using IXNEREN.Translates;

namespace TopologyGraphic.Events
{
    public enum NeighborType
    {
        Unknown,
        None,
        Hub,
        Bridge,
        Switch,
        Router,
        Camera,
        PC,
        Network,
        OBRETO,
        Userdefined
    }
}
