/*
 * Explicit states 1 to 6, so 0, the default value, names no state.
 */
namespace IXNEREN.Simuland4.Devices;

public enum TopologyPortState : int
{
    Disabled = 1,
    Blocking = 2,
    Listening = 3,
    Learning = 4,
    Forwarding = 5,
    Broken = 6,
}
