/*
 * Shared parent of the ingress and egress rate settings, with no members.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortRateBaseConfig : PortBaseConfig
    {
    }
}
