/*
 * Empty type placing topology port settings under PortBaseConfig.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class TopologyPortConfig : PortBaseConfig
    {

    }
}
