/*
 * Enumerates LED colors; Unknown is zero, so an unset value reads Unknown.
 */
namespace TopologyGraphic.Events
{
    public enum LedColor
    {
        Unknown,
        Orange,
        Red,
        Green,
        White
    }
}
