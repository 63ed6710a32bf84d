/*
 * An empty base for these configs, marked with NoUsbConfig.
 */
namespace IXNEREN.Simuland4.Devices
{
    [NoUsbConfig()]
    public class MiosBaseConfig : BaseConfig
    {
    }
}
