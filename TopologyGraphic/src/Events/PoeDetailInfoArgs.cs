/*
 * Declares PoE status and LED flashing mode enums, each defaulting to Unknown at zero.
 */
namespace TopologyGraphic.Events
{
    public enum PoeStatus
    {
        Unknown,
        Unavailable,
        Up,
        Down,
        Fail,
        Shortcircuit
    }

    public enum PoeLedFlashingMode
    {
        Unknown,
        uSemiPositive,
        uSemiNegative
    }
}
