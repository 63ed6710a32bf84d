/*
 * Abstract, memberless base under BaseConfig for the topology mode configurations.
 */
namespace IXNEREN.Simuland4.Devices
{
    public abstract class TopologyModeBaseConfig : BaseConfig
    {
    }
}
