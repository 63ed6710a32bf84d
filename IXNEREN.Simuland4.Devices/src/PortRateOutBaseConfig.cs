/*
 * Parent of every egress rate type, and the type PortAllGroup.RateOut looks for.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortRateOutBaseConfig : PortRateBaseConfig
    {
    }
}
