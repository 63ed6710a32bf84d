/*
 * Adds no members to EthernetSwitchBusV25Config, only the NoUsbConfig marker attribute.
 */
namespace IXNEREN.Simuland4.Devices
{
    [NoUsbConfig]
    public class EthernetSwitchBusV25ConfigSNMP : EthernetSwitchBusV25Config
    {
    }
}
