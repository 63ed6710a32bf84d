/*
 * TopologyMode without LAN_RINGMIX, with the same values, so an int cast keeps NONE and M_RSTP.
 */
namespace IXNEREN.Simuland4.Devices;

public enum TopologyModeWithoutRing
{
    NONE = 1,
    M_RSTP = 6,
}
