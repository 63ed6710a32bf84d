/*
 * Explicit values 1, 3 and 6; 0, the default value, names no mode.
 */
namespace IXNEREN.Simuland4.Devices;

public enum TopologyMode
{
    NONE = 1,
    LAN_RINGMIX = 3,
    M_RSTP = 6,
}
