/*
 * An empty general-settings layer that inherits MiosBaseConfig and its NoUsbConfig attribute.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class MiosGeneralBaseConfig : MiosBaseConfig
    {
    }
}
