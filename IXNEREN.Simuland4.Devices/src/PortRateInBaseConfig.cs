/*
 * Parent of every ingress rate type, and the type PortAllGroup.RateIn looks for.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortRateInBaseConfig : PortRateBaseConfig
    {
    }
}
