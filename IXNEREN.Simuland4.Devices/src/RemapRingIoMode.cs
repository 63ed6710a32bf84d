/*
 * Two modes, And at 0 and Or at 1, matching the first two members of RemapRingIo2Mode.
 */
namespace IXNEREN.Simuland4.Devices;

public enum RemapRingIoMode
{
    And,
    Or
}
