/*
 * Enumerates three I/O kinds, InDigital, InAlarm and OutDigital, zero-based in order.
 */
namespace TopologyGraphic.Events
{
    public enum InOutType
    {
        InDigital,InAlarm,OutDigital
    }
}
