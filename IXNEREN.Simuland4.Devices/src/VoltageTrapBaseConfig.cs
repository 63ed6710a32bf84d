/*
 * Common base type for voltage trap configurations, adding no members.
 */
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Devices
{
    public class VoltageTrapBaseConfig : TrapBaseConfig
    {

    }
}
