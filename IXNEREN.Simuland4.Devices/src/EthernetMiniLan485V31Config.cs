/*
 * Derives from EthernetBusBaseConfig instead of the Lan485 classes, so it has none of
 * EthernetLan485V9Config's nine transmit addresses, flags or segment. It declares a bus port, a
 * client port and address, one receive address and five transmit addresses. Each carries an Order
 * value from 10 to 90 in steps of 10. EthernetMiniLan485V37Config derives from it and places its
 * own members between these values.
 */
namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;

    public class EthernetMiniLan485V31Config : EthernetBusBaseConfig
    {
        [ValueMinValue(0), ValueMaxValue(65000)]
        [Order(10)]
        public int TcpPortBus
        {
            get => (int)ReadProperty(() => TcpPortBus);
            set => WriteProperty(() => TcpPortBus, value);
        }

        [ValueMinValue(0), ValueMaxValue(65000)]
        [Order(20)]
        public int TcpClientPort
        {
            get => (int)ReadProperty(() => TcpClientPort);
            set => WriteProperty(() => TcpClientPort, value);
        }

        [Order(30)]
        public IpAddr TcpClientIp
        {
            get => (IpAddr)ReadProperty(() => TcpClientIp);
            set => WriteProperty(() => TcpClientIp, value);
        }

        [IpRange("225.0.0.0", "239.255.255.255", true)]
        [Order(40)]
        public IpAddr RxBusAddr
        {
            get => (IpAddr)ReadProperty(() => RxBusAddr);
            set => WriteProperty(() => RxBusAddr, value);
        }

        [Order(50)]
        public IpAddr TxBusAddr1
        {
            get => (IpAddr)ReadProperty(() => TxBusAddr1);
            set => WriteProperty(() => TxBusAddr1, value);
        }

        [Order(60)]
        public IpAddr TxBusAddr2
        {
            get => (IpAddr)ReadProperty(() => TxBusAddr2);
            set => WriteProperty(() => TxBusAddr2, value);
        }

        [Order(70)]
        public IpAddr TxBusAddr3
        {
            get => (IpAddr)ReadProperty(() => TxBusAddr3);
            set => WriteProperty(() => TxBusAddr3, value);
        }

        [Order(80)]
        public IpAddr TxBusAddr4
        {
            get => (IpAddr)ReadProperty(() => TxBusAddr4);
            set => WriteProperty(() => TxBusAddr4, value);
        }

        [Order(90)]
        public IpAddr TxBusAddr5
        {
            get => (IpAddr)ReadProperty(() => TxBusAddr5);
            set => WriteProperty(() => TxBusAddr5, value);
        }
    }
}
