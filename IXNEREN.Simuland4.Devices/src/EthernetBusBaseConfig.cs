
/*
 * Adds nothing to EthernetBaseConfig, and several config classes derive from it as their shared
 * parent.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class EthernetBusBaseConfig : EthernetBaseConfig
    {
    }
}
