/*
 * Priority settings type for 6097 ports that adds nothing to its base.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortPriority6097Config : PortPriorityBaseConfig
    {
    }
}
