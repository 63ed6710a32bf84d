/*
 * Lists port speed states; values are implicit, from Speed10000Fdx at 0 to None at 10.
 */
namespace IXNEREN.Simuland4.Devices;

public enum PortSpeedStatus
{
    Speed10000Fdx,
    Speed10000Hdx,
    Speed1000Fdx,
    Speed1000Hdx,
    Speed1000X,
    Speed100Fdx,
    Speed100Hdx,
    Speed100Fx,
    Speed10Fdx,
    Speed10Hdx,
    None
}
