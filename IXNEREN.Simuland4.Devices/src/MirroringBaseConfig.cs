/*
 * An empty base for port mirroring configs built on BaseConfig.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class MirroringBaseConfig : BaseConfig
    {
    }
}
