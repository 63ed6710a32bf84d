/*
 * Empty intermediate type for global TCP connection-event settings.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class TcpConnEventGlobalBaseConfig : TcpConnEventBaseConfig
    {

    }
}
