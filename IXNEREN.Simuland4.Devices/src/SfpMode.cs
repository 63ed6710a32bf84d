/*
 * SFP modes; None is 0, the default for an unset field.
 */
namespace IXNEREN.Simuland4.Devices;

public enum SfpMode
{
    None,
    Sfp1000X,
    Sfp100FX,
}
