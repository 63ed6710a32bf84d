/*
 * None is 0, so Ver1 is 1 and Ver2 is 2, matching their names.
 */
namespace IXNEREN.Simuland4.Devices;

public enum RingIxnerenVersion
{
    None,
    Ver1,
    Ver2,
}
