/*
 * Empty pattern base adding ILabel_TcpPattern to the TCP event configuration.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class TcpConnEventPatternBaseConfig : TcpConnEventBaseConfig, ILabel_TcpPattern
    {

    }
}
