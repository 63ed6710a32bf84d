/*
 * Stores settings as typed properties backed by the base class's ReadProperty and WriteProperty.
 * On top of EthernetBusBaseConfig it adds a bus TCP port, a TCP client port and address, a receive
 * address, five transmit multicast addresses and two small ranged integers. Each getter casts the
 * stored object back to the declared type, so a value of another type under that name makes the
 * cast throw. The class carries the NoUsbConfig attribute, as EthernetSwitchBusV25ConfigSNMP does.
 */
namespace IXNEREN.Simuland4.Devices
{
    using System.Linq.Expressions;

    [NoUsbConfig]
    public class EthernetBusObretoV20Config : EthernetBusBaseConfig
    {
        /// <summary>
        /// Both ports here use the full 0 to 65535 range, while several sibling configs cap their
        /// ports at 65000.
        /// </summary>
        [ValueMinValue(0), ValueMaxValue(65535)]
        public int TcpPortBus
        {
            get => (int)ReadProperty(() => TcpPortBus);
            set => WriteProperty(() => TcpPortBus, value);
        }

        [ValueMinValue(0), ValueMaxValue(65535)]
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

        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr RxBusAddr
        {
            get => (IpAddr)ReadProperty(() => RxBusAddr);
            set => WriteProperty(() => RxBusAddr, value);
        }

        /// <summary>
        /// Pid is bounded 0 to 7, which is every value of three bits, and Vid below is bounded 0 to
        /// 4095, every value of twelve bits.
        /// </summary>
        [ValueMinValue(0), ValueMaxValue(7)]
        public int Pid
        {
            get => (int)ReadProperty(() => Pid);
            set => WriteProperty(() => Pid, value);
        }

        [ValueMinValue(0), ValueMaxValue(4095)]
        public int Vid
        {
            get => (int)ReadProperty(() => Vid);
            set => WriteProperty(() => Vid, value);
        }

        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr TxBusAddr1
        {
            get => (IpAddr)ReadProperty(() => TxBusAddr1);
            set => WriteProperty(() => TxBusAddr1, value);
        }

        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr TxBusAddr2
        {
            get => (IpAddr)ReadProperty(() => TxBusAddr2);
            set => WriteProperty(() => TxBusAddr2, value);
        }

        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr TxBusAddr3
        {
            get => (IpAddr)ReadProperty(() => TxBusAddr3);
            set => WriteProperty(() => TxBusAddr3, value);
        }

        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr TxBusAddr4
        {
            get => (IpAddr)ReadProperty(() => TxBusAddr4);
            set => WriteProperty(() => TxBusAddr4, value);
        }

        [IpRange("225.0.0.0", "239.255.255.255", true)]
        public IpAddr TxBusAddr5
        {
            get => (IpAddr)ReadProperty(() => TxBusAddr5);
            set => WriteProperty(() => TxBusAddr5, value);
        }
    }
}
