/*
 * Enumerates LED states, including RingSlave and RingMaster; Unknown is the zero default.
 */
namespace TopologyGraphic.Events
{
    public enum LedState
    {
        Unknown,
        ON,
        OFF,
        Blicking,
        RingSlave,
        RingMaster
    }
}
