/*
 * Enumerates three link states; the default zero value is Unknown, not LinkDown.
 */
namespace TopologyGraphic.Events
{
    public enum LinkStatus
    {
        Unknown,
        LinkUp,
        LinkDown
    }
}
