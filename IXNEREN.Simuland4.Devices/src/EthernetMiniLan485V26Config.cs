/*
 * Builds on EthernetLan485V21Config, so it carries all the V9 addresses, flags and segment plus
 * the bus port, and adds a client port capped at 65000 and a client address.
 */
namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;

    public class EthernetMiniLan485V26Config : EthernetLan485V21Config
    {
        [ValueMinValue(0), ValueMaxValue(65000)]
        public int TcpClientPort
        {
            get => (int)ReadProperty(() => TcpClientPort);
            set => WriteProperty(() => TcpClientPort, value);
        }
        public IpAddr TcpClientIp
        {
            get => (IpAddr)ReadProperty(() => TcpClientIp);
            set => WriteProperty(() => TcpClientIp, value);
        }
    }
}
