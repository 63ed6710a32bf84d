/*
 * Empty intermediate type placing sensor configurations under BaseConfig, with no members.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class SensBaseConfig : BaseConfig
    {

    }
}
