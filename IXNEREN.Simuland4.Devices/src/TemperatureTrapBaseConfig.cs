/*
 * Empty shared base for the temperature trap configs, adding nothing to TrapBaseConfig.
 */
using System.Security.Policy;

namespace IXNEREN.Simuland4.Devices
{
    public class TemperatureTrapBaseConfig : TrapBaseConfig
    {
    }
}
