/*
 * Empty root for trap configs, adding nothing to BaseConfig itself.
 */
using System.Security.Policy;

namespace IXNEREN.Simuland4.Devices
{
    public class TrapBaseConfig : BaseConfig
    {
    }
}
