/*
 * Declares the same three members and bounds as EthernetMiniLan232V26Config: bus and client TCP
 * ports limited to 0 through 65000, plus a client address, each read back by casting the stored
 * object.
 */
namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;

    public class EthernetMiniLan232V31Config : EthernetBusBaseConfig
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
        public IpAddr TcpClientIp
        {
            get => (IpAddr)ReadProperty(() => TcpClientIp);
            set => WriteProperty(() => TcpClientIp, value);
        }
    }
}
