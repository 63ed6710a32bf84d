/*
 * Adds no members to BaseConfig and is only a distinct type in that hierarchy.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class DataLoggerBaseConfig : BaseConfig
    {
    }
}
