/*
 * Empty base type grouping time-synchronization configurations under BaseConfig.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class SntpBaseConfig : BaseConfig
    {

    }
}
