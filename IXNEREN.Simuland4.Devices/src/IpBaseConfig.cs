/*
 * An empty IP configuration base that joins BaseConfig with IIpBaseConfig.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class IpBaseConfig : BaseConfig, IIpBaseConfig
    {
    }
}
