/*
 * An empty device-list base that is marked NoUsbConfig and derives from BaseConfig.
 */
namespace IXNEREN.Simuland4.Devices
{
    [NoUsbConfig()]
    public class MiosDevicesBaseConfig : BaseConfig
    {
    }
}
