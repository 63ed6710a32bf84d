/*
 * Common base for per-port priority settings, and the type PortAllGroup.Priority looks for.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortPriorityBaseConfig : PortBaseConfig
    {
    }
}
