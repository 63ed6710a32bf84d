/*
 * Four port modes numbered 0 to 3 in declaration order, with Disabled as 0.
 */
namespace IXNEREN.Simuland4.Devices;

public enum PortVlan6097Mode
{
    Disabled,
    Fallback,
    Check,
    Secure,
}
