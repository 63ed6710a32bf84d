/*
 * Adds a bus TCP port, a TCP client port and a client address to EthernetBusBaseConfig, all stored
 * through the base property store, and both ports are bounded 0 to 65000.
 */
namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;

    public class EthernetMiniLan232V26Config : EthernetBusBaseConfig
    {
        [ValueMinValue(0), ValueMaxValue(65000)]
        public int TcpPortBus
        {
            get => (int)ReadProperty(() => TcpPortBus);
            set => WriteProperty(() => TcpPortBus, value);
        }

        [ValueMinValue(0), ValueMaxValue(65000)]
        public int TcpClientPort
        {
            get => (int)ReadProperty(() => TcpClientPort);
            set => WriteProperty(() => TcpClientPort, value);
        }
        /// <summary>
        /// The client address carries no range attribute.
        /// </summary>
        public IpAddr TcpClientIp
        {
            get => (IpAddr)ReadProperty(() => TcpClientIp);
            set => WriteProperty(() => TcpClientIp, value);
        }
    }
}
